// Plays the editor's part: starts the container, lists the catalog, creates a control, applies each
// NAME=VALUE argument as the inspector would, prints the properties, then mounts a control.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using Inspector.UI;
using UnityEngine;
using UnityEngine.UI;

// Builds the container once from the assembly holding UnityText. Each catalog type's info is found
// by that type's own register key, and the factory by the info's Type string, so the two keys must
// agree. The same command-line edits are applied to every catalog control in turn.
var assembly = typeof(UnityText.UnityText).Assembly;
var container = DependencyInjection.Build(assembly);
foreach (var type in assembly.GetTypes().Where(type => type.IsDefined(typeof(ControlCatalogAttribute))))
{
    var info = container.ResolveKeyed<IControlInfo>(type.GetCustomAttribute<RegisterAttribute>().Key);
    Console.WriteLine($"Catalog {type.GetCustomAttribute<ControlCatalogAttribute>().Type}: {info.ControlName}, " +
        $"type {info.Type}, tooltip {info.Tooltip}, thumbnail {info.ThumbnailTexture?.name}");
    var factory = container.ResolveKeyed<IControlFactory>(info.Type);
    var control = (MonoBehaviour)factory.Create();
    // Splitting into at most 2 parts keeps any later '=' in the value, so "text=a=b" sets "a=b".
    // An argument with no '=', or a name the control lacks, throws.
    foreach (var edit in args.Select(arg => arg.Split('=', 2)))
    {
        var property = control.GetType().GetProperty(edit[0]);
        // Parsing uses the invariant culture, so decimals take a dot, as in lineSpacing=1.5,
        // whatever the locale.
        property.SetValue(control, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(edit[1]));
    }
    // DeclaredOnly lists only the properties the control's class declares itself, not inherited
    // ones such as name.
    foreach (var property in control.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
    {
        var label = property.GetCustomAttribute<InspectorLabelAttribute>();
        Console.WriteLine($"  {property.Name}{(label == null ? "" : $" ({label.Label})")} = {property.GetValue(control)}");
    }
    Console.WriteLine($"  uGUI Text lineSpacing = {control.GetComponent<Text>().lineSpacing}");
    var mounted = (MonoBehaviour)factory.Mount(new GameObject("Template", typeof(Text)));
    Console.WriteLine($"Mounted {mounted.GetType().Name} on GameObject {mounted.gameObject.name}");
}

// Stand-in for the editor that loads this control, a host these machines lack: its start-up (the
// container built from [Register] classes), its catalog, control, pool and font types, and the
// attributes its inspector and serializer read. Only what the control and the start call.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common._3dpControl;
using UICommon._3dpControl;
using UICommon.Fonts;
using UnityEngine;
using UnityEngine.UI;

namespace Autofac
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type service, string key)
        {
            Service = service;
            Key = key;
        }

        public Type Service { get; }
        public string Key { get; }
        public bool Singleton { get; set; }
    }

    public static class DependencyInjection
    {
        public static IContainer Container { get; private set; }

        public static IContainer Build(params Assembly[] assemblies)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<ControlInstancePool>().As<IControlInstancePool>();
            builder.RegisterType<FontManager>().As<IFontManager>();
            foreach (var type in assemblies.SelectMany(assembly => assembly.GetTypes()))
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register == null)
                    continue;
                var registration = builder.RegisterType(type).Keyed(register.Key, register.Service);
                if (register.Singleton)
                    registration.SingleInstance();
            }
            return Container = builder.Build();
        }
    }
}

namespace Common
{
    public interface IControlInfo
    {
        string Type { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { Text }

        public CatalogType Type { get; set; }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resources", "Thumbnails", name + ".png");
            return File.Exists(path) ? new Texture2D { name = name } : null;
        }
    }
}

namespace Common._3dpControl
{
    public interface IControl
    {
    }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public class Control : MonoBehaviour, IControl
    {
        protected virtual void OnAwake()
        {
        }

        protected virtual void OnStart()
        {
        }

        public void Initialize()
        {
            // With no frame loop, Awake and Start run here, one after the other.
            OnAwake();
            OnStart();
        }
    }
}

namespace UICommon._3dpControl
{
    public interface IControlInstancePool
    {
        T Get<T>() where T : Control;
    }

    class ControlInstancePool : IControlInstancePool
    {
        public T Get<T>() where T : Control
        {
            return new GameObject(typeof(T).Name, typeof(Text)).AddComponent<T>();
        }
    }

    public static class GameObjectExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control
        {
            var control = gameObject.AddComponent<T>();
            control.Initialize();
            return control;
        }
    }
}

namespace UICommon.Fonts
{
    public interface IFontManager
    {
        Font GetFont(string name);
    }

    class FontManager : IFontManager
    {
        public Font GetFont(string name)
        {
            return new Font(name);
        }
    }
}

namespace Inspector.UI
{
    public class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; }
    }
}

namespace UICommon.Inspector
{
    public class DropdownRangeAttribute : Attribute
    {
        public DropdownRangeAttribute(float[] values)
        {
            Values = values;
        }

        public float[] Values { get; }
    }
}

namespace UICommon.Serialize
{
    public class DefaultValueClassAttribute : Attribute
    {
    }

    public class UIDefaultValueAttribute : Attribute
    {
        public UIDefaultValueAttribute(Type type, params object[] values)
        {
            Type = type;
            Values = values;
        }

        public Type Type { get; }
        public object[] Values { get; }
    }
}

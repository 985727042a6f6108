/*
 * Checks the UnityText control through the container alone: the "UnityText" key finds both its
 * catalog entry and its factory. Created and mounted controls are checked through the uGUI Text
 * they drive. In the setter test the assignments run in order, and each expectation depends on the
 * values the earlier ones left.
 */
using System;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // Each test starts the container as the editor does, from the control's assembly.
    public class UnityTextTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own container. Each
        /// Build also replaces the static DependencyInjection.Container.
        /// </summary>
        private readonly IContainer _container = DependencyInjection.Build(typeof(UnityText.UnityText).Assembly);

        private IControlFactory Factory()
        {
            return _container.ResolveKeyed<IControlFactory>("UnityText");
        }

        [Fact]
        public void CatalogEntryPairsWithItsFactory()
        {
            var info = _container.ResolveKeyed<IControlInfo>("UnityText");
            Assert.Equal(ControlCatalogAttribute.CatalogType.Text, info.GetType().GetCustomAttribute<ControlCatalogAttribute>().Type);
            Assert.Equal("简单文本", info.ControlName);
            Assert.Equal("简单文本", info.Tooltip);
            // This passes only when the factory is registered as a singleton, because without
            // SingleInstance Autofac returns a new instance on each resolve.
            Assert.Same(_container.ResolveKeyed<IControlFactory>(info.Type), Factory());
            // This needs Resources/Thumbnails/Text.png under the app's base directory, or the
            // texture is null and this line throws.
            Assert.Equal("Text", info.ThumbnailTexture.name);
        }

        [Fact]
        public void CreatedControlDrivesItsText()
        {
            var control = (UnityText.UnityText)Factory().Create();
            var text = control.GetComponent<Text>();
            // 4 / 14f + 1 is about 1.286, not the Text default of 1, so creating the control
            // already sets the line spacing.
            Assert.Equal(4 / 14f + 1, text.lineSpacing);
            control.text = "Hello";
            control.font = "SimHei";
            Assert.Equal("Hello", text.text);
            Assert.Equal("SimHei", text.font.name);
        }

        [Fact]
        public void MountLandsOnTheTemplateAndRefusesNone()
        {
            var template = new GameObject("Template", typeof(Text));
            var control = (UnityText.UnityText)Factory().Mount(template);
            Assert.Same(template, control.gameObject);
            Assert.Equal(4 / 14f + 1, template.GetComponent<Text>().lineSpacing);
            var refused = Assert.Throws<ArgumentNullException>(() => Factory().Mount(null));
            Assert.Equal("controlTemplate", refused.ParamName);
        }

        [Fact]
        public void SettersHoldTheirRules()
        {
            var control = (UnityText.UnityText)Factory().Create();
            var text = control.GetComponent<Text>();
            Assert.Equal("Arial", control.font);
            control.fontSize = 0;
            Assert.Equal(1, text.fontSize);
            control.fontSize = 16;
            control.lineSpacing = 8;
            // This follows the same pattern as the default: a spacing of 8 over font size 16, plus
            // 1, gives 1.5.
            Assert.Equal(1.5f, text.lineSpacing);
            control.resizeTextMinSize = 20;
            control.resizeTextMaxSize = 10;
            Assert.Equal(20, text.resizeTextMaxSize);
            control.resizeTextMinSize = 12;
            control.resizeTextMaxSize = 10;
            Assert.Equal(14, text.resizeTextMaxSize);
            control.resizeTextMinSize = 20;
            // Setting the minimum to 20 is expected to stop at the maximum of 14 left by the step
            // above.
            Assert.Equal(14, text.resizeTextMinSize);
            control.resizeTextMinSize = -3;
            // A negative minimum is expected to be stored as 0.
            Assert.Equal(0, text.resizeTextMinSize);
        }
    }
}

/*
 * Supplies text controls for the tag TextInfo.Tag, registered as a singleton factory. Create takes
 * a UnityText from the shared instance pool; Mount attaches one to an existing template object
 * instead.
 */
using System;
using Autofac;
using Common;
using Common._3dpControl;
using UICommon._3dpControl;
using UnityEngine;

namespace UnityText
{
    [Register(typeof(IControlFactory), TextInfo.Tag, Singleton = true)]
    class TextFactory : IControlFactory
    {
        private IControlInstancePool _instancePool;

        public TextFactory(IControlInstancePool instancePool)
        {
            _instancePool = instancePool;
        }

        public IControl Create()
        {
            var control = _instancePool.Get<UnityText>();
            // Initialize runs on every Create, including for an instance the pool hands back.
            control.Initialize();
            return control;
        }

        public IControl Mount(GameObject controlTemplate)
        {
            // Rejects null early, before the extension call touches the template.
            if (controlTemplate == null)
                throw new ArgumentNullException(nameof(controlTemplate));
            return controlTemplate.AddComponentAndInitialize<UnityText>();
        }
    }
}

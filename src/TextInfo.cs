/*
 * Describes the text control for the control catalog; its Type and the factory registration share
 * the Tag constant, which pairs the two classes.
 */
using Autofac;
using Common;
using UnityEngine;

namespace UnityText
{
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Text)]
    [Register(typeof(IControlInfo), Tag)]
    class TextInfo : IControlInfo
    {        
        public string Type
        {
            get { return Tag; }
        }

        public Texture2D ThumbnailTexture
        {
            // Calls the loader on every read; nothing is cached here.
            get { return ResourceLoader.GetThumbnail("Text"); }
        }

        /// <summary>
        /// A const, so it can serve as an attribute argument.
        /// </summary>
        public const string Tag = "UnityText";

        public string Tooltip
        {
            get { return "简单文本"; }
        }

        public string ControlName
        {
            get { return "简单文本"; }
        }
    }
}

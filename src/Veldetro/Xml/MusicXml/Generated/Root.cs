/*
 * Groups a root step and a root alteration as two typed child elements, root-step and root-alter,
 * and has no attributes of its own.
 */
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Root : MXml
    {

        #region CONTENT
        [MusicXmlContent("root-step")]
        public RootStep RootStep
        {
            get;
            set;
        }

        [MusicXmlContent("root-alter")]
        public RootAlter RootAlter
        {
            get;
            set;
        }
        #endregion

    }
}

using System.Collections.Generic;
using System.Xml;
using TELTATRO.XmlKit;

namespace TELTATRO.CaptureEditorKit
{
    /// <summary>
    /// This DocChange object detaches an attribute.
    /// </summary>
    public class DetachProfileChange : CaptureEditorChange
    {
        private readonly XmlNode mImageOverlay;
        private string mUndoProfile;
        private string mUndoProfileHash;
        private XmlNodeList mUndoXmlNodeList;
        private List<string> mUndoProfiles;

        public DetachProfileChange(XmlNode imageOverlay)
        {
            mImageOverlay = imageOverlay;
        }

        /// <summary>
        /// Perform this change.
        /// </summary>
        public override void Do()
        {
            // Read both values before the attributes are removed below, because Undo restores them
            // from these fields.
            mUndoProfile = XmlNodeWrapper.GetAttributeString(mImageOverlay, "Profile");
            mUndoProfileHash = XmlNodeWrapper.GetAttributeString(mImageOverlay, "ProfileHash");

            // Detach this image overlay from its profile.
            XmlNodeWrapper.RemoveAttribute(mImageOverlay, "Profile");
            XmlNodeWrapper.RemoveAttribute(mImageOverlay, "ProfileHash");

            // Also detach any image overlays in this chunk
            mUndoXmlNodeList = XmlNodeWrapper.LookupDescendantsWithAttribute(mImageOverlay, null, "Profile");
            // The matching descendants are kept in a field so that Undo revisits exactly the nodes
            // changed here.
            mUndoProfiles = new List<string>();
            foreach (XmlNode node in mUndoXmlNodeList)
            {
                mUndoProfiles.Add(XmlNodeWrapper.GetAttributeString(node, "Profile"));
                XmlNodeWrapper.RemoveAttribute(node, "Profile");
            }
        }

        /// <summary>
        /// Undo must only run after Do, since it depends on the fields Do fills in. Before that,
        /// the saved node list is still null.
        /// </summary>
        public override void Undo()
        {
            XmlNodeWrapper.SetAttribute(mImageOverlay, "Profile", mUndoProfile);
            XmlNodeWrapper.SetAttribute(mImageOverlay, "ProfileHash", mUndoProfileHash);

            // Each descendant gets back its own profile, which may differ from the overlay's.
            for (int i = 0; i < mUndoXmlNodeList.Count; i++)
            {
                XmlNodeWrapper.SetAttribute(mUndoXmlNodeList[i], "Profile", mUndoProfiles[i]);
            }
        }
    }
}

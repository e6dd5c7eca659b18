using System;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controls.Standard;

namespace VALNEVIK.Huxley.UI.Forms.Controls
{
    /// <summary>
    /// A menu item that opens a screen: the designer sets which view it opens, the entity it opens
    /// it with and how, and the main window's launcher reads them when the item is clicked.
    /// </summary>
    public class ScreenLaunchMenuItem : StaToolStripItem
    {
        public UIViewType FormTypeId { get; set; }

        public EditMode EntityInfoEditMode { get; set; }

        public int? EntityInfoEntityId { get; set; }

        public object[] EntityInfoParameters { get; set; }

        public Type EntityInfoType { get; set; }

        public bool LoadAsModal { get; set; }

        public bool RequireOpenCompanyFile { get; set; } = true;

        public bool RequireUserLogOff { get; set; }

        /// <summary>
        /// Built afresh on each read around the same parameters array, so a parameter that the
        /// launcher changes in place holds for the view that it opens.
        /// </summary>
        public EntityInfo EntityInfo => new EntityInfo(EntityInfoType, EntityInfoEntityId, EntityInfoEditMode, EntityInfoParameters);
    }
}

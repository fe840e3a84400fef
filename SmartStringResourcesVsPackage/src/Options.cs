/*
 * Defines the options page whose two flags the package reads each time a resx file is added or
 * saved. DialogPage stores the public properties between sessions.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;

namespace SmartStringResources.VsPackage
{
    public class Options : DialogPage
    {
        [DefaultValue(false)]
        [DisplayName("Auto create files")]
        [Description("Automatically creates the smart string resource file when a resx file is added to the project")]
        public bool AutoCreate
        {
            get;
            set;
        }

        /// <summary>
        /// The initializer is what makes AutoUpdate start true. The DefaultValue attribute only
        /// tells the property grid which value counts as the default.
        /// </summary>
        bool _autoUpdate = true;
        [DefaultValue(true)]
        [DisplayName("Auto update files")]
        [Description("Automatically updates the smart string resource file when a resx file is saved")]
        public bool AutoUpdate
        {
            get
            {
                return _autoUpdate;
            }
            set
            {
                _autoUpdate = value;
            }
        }
    }
}

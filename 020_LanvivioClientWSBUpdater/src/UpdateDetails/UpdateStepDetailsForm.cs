using Lanvivio.Client.BaseUI;
using System;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBUpdater.UpdateDetails
{
    /// <summary>
    /// Class Generating UpdateStepDetailsForm
    /// </summary>
    public partial class UpdateStepDetailsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateStepDetailsForm"/> class.
        /// </summary>
        public UpdateStepDetailsForm()
        {
            InitializeComponent();

            // The skin name is matched case-insensitively. This must run after
            // InitializeComponent, or the designer's Color.White would overwrite both back colors.
            if (string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0)
            {
                labelErrorMsg.Properties.Appearance.BackColor = Theme.WhiteBackColor;
                labelErrorMsg.Properties.AppearanceReadOnly.BackColor = Theme.WhiteBackColor;
            }
        }

        /// <summary>
        /// Applies the localized texts when the form loads.
        /// </summary>
        private void UpdateStepDetailsForm_Load(object sender, EventArgs e)
        {
            // Only the static captions are localized here. The begin and end times and the error
            // text are left for callers to fill through the public properties.
            this.Text = Properties.Resources.USD_Title;
            labelBegin.Text = Properties.Resources.USD_Began;
            labelStopped.Text = Properties.Resources.USD_Stopped;
            labelStatus.Text = Properties.Resources.USD_Status;
            btnClose.Text = Properties.Resources.USD_Close;
        }
    }
}

namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System.Windows.Forms;

    /// <summary>
    /// Class that implements the data manager
    /// </summary>
    public partial class DataManagerView : Form
    {
        /// <summary>
        /// Initializes a new instance of the DataManagerView class
        /// </summary>
        public DataManagerView()
        {
            // Controls are created here, so anything InitResources sets must come after this call.
            this.InitializeComponent();
            this.InitResources();
        }

        /// <summary>
        /// Initializes all the resources
        /// </summary>
        private void InitResources()
        {
        }
    }
}

/*
 * Builds the CPU advanced page, whose designer-made child panels are chained through
 * AttachedControl links, then loads the CPU image and may rewire that chain. Refresh is forwarded
 * only to the clock panel, and only after construction and outside a refresh already underway.
 */
namespace TALVALIX
{
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;


    public partial class CpuAdvancedPanel : Box
    {
        #region Declarations & initialisation

        /// <summary>
        /// Set true only at the end of the constructor and cleared by Remove, so nhcRefresh does
        /// nothing before setup or after disposal.
        /// </summary>
        private bool isInitialized;
        private bool isRefreshing;



        #region Constructors & initialisation

        /// <summary>
        /// Constructor
        /// </summary>
        public CpuAdvancedPanel()
        {
            InitializeComponent();
            cpuImagePanel.BackgroundImage = ProcessorPowerPanel.LoadCpuImage();
            cpuImagePanel.Image = Main_talvaLixResource.cpu_advanced2;
            // The image offset is applied only when ProcessorPowerPanel reports imageLoaded.
            if (ProcessorPowerPanel.imageLoaded) cpuImagePanel.ImageLocation = new Point(10, 15);
            RepositionPanels();
            isInitialized = true;

        }

        public bool IsInitialized
        {
          get { return isInitialized; }
        }

        /// <summary>
        /// Enable removal of unselected items from 64bits OSs
        /// </summary>
        public override void Remove()
        {
            // Cleared before disposing so that later refresh calls are ignored.
            isInitialized = false;
            base.Dispose();
        }

        /// <summary>
        /// Update the display
        /// </summary>
        public override void nhcRefresh() {

            if (isInitialized) {
                if (!isRefreshing) {
                    isRefreshing = true;
                    clockPanel.nhcRefresh();
                    isRefreshing = false;
                }
            }
        }       

        /// <summary>
        /// Dynamic repositionning
        /// </summary>
        private void RepositionPanels() {

           // The designer chains clock→details→features→advanced; with many rows this becomes
           // clock→features→details→advanced.
           if (featuresTablePanel.HasManyRows) {
                clockPanel.AttachedControl = featuresTablePanel;
                featuresTablePanel.AttachedControl = detailsPanel;
                detailsPanel.AttachedControl = advancedFeaturesPanel;
            }            
        }

        #endregion

        #endregion


    }
}

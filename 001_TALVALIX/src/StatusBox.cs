/*
 * A collapsible panel that exposes its size and expanded height under its own property names.
 */
using System.Drawing;

namespace TALVALIX
{
	public class StatusBox : CollapsiblePanel
	{
		#region TALVALIX_MEMBERS

        #region Properties

        /// <summary>
        /// Custom Size.
        /// </summary>
        public Size BoxSize
        {
            // Reads the control's current Size; a value assigned here is not stored.
            get { return Size; }
            set { }
        }

        /// <summary>
        /// Custom Height.
        /// </summary>
        public int nhcHeight
        {
            // Reports the base class's ExpandedSize as the height.
            get { return base.ExpandedSize; }
            set { }
        }

        #endregion

        #region Methods

        #region Constructor

        /// <summary>
        /// Constructor...
        /// </summary>
        public StatusBox() : base()
		{
		}

        #endregion

        #endregion

        #endregion

	}
}

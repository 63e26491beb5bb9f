/*
 * Keeps one other control placed beside this one. When the side, either offset or the attached
 * control changes, or this control moves or resizes, AdjustSize works out the attached control's
 * Left and Top from this control's bounds. Only the attached control is moved; this control's own
 * position is never changed. Placement stays off until the window handle exists. Setting
 * properties before then only stores values, and InitializeAutoArrangement does the first
 * placement. Name is also hidden from the property grid and from designer serialization.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TALVALIX
{
    public class UserControlExt : UserControl
    {        
        public enum AttachSide { Left, Right, Top, Bottom }

        private AttachSide _Location = AttachSide.Right;

        private int _SpacingX = 0;
        private int _SpacingY = 0;

        private Control _MoveControl = null;

        /// <summary>
        /// This stays false until OnHandleCreated. While it is false, AdjustSize returns without
        /// touching the attached control.
        /// </summary>
        private bool _InitializeAutoArrangementComplete = false;

        #region public properties

        public AttachSide Side
        {
            get
            {
                return _Location;
            }
            set
            {
                if (_Location != value)
                {
                    _Location = value;
                    AdjustSize();
                }
            }
        }

        public int HorizontalOffset
        {
            get
            {
                return _SpacingX;
            }
            set
            {
                if (_SpacingX != value)
                {
                    _SpacingX = value;
                    AdjustSize();
                }
            }
        }

        public int VerticalOffset
        {
            get
            {
                return _SpacingY;
            }
            set
            {
                if (_SpacingY != value)
                {
                    _SpacingY = value;
                    AdjustSize();
                }
            }
        }

        public Control AttachedControl
        {
            get
            {
                return _MoveControl;
            }
            set
            {
                // Attaching the control to itself is ignored. Moving itself beside itself would
                // raise OnMove again and shift it further each time. Setting null detaches the
                // control and leaves it where it was last placed.
                if (this != value)
                {
                    if(_MoveControl!=value)
                    {
                        _MoveControl = value;
                        AdjustSize();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Example: Left=100, Top=50, Width=80, Height=30, attached width 40, offsets 5 and 2.
        /// Right gives (185, 52), Left gives (55, 52), and Top or Bottom gives (105, 82). In the
        /// Left case the horizontal offset is subtracted, so a larger value pushes the attached
        /// control further away.
        /// </summary>
        private void AdjustSize()
        {
            //auto move initialize
            if (_InitializeAutoArrangementComplete == true)
            {
                if (_MoveControl != null)
                {
                    int nX = this.Left, nY = this.Top;
                    switch (_Location)
                    {                        
                        case AttachSide.Left: //BOX LEFT
                            {
                                nX = this.Left - _MoveControl.Width - _SpacingX;
                                nY = this.Top + _SpacingY;
                                break;
                            }
                        case AttachSide.Right: //BOX RIGHT
                            {
                                nX = this.Left + this.Width + _SpacingX;
                                nY = this.Top + _SpacingY;
                                break;
                            }
                        case AttachSide.Top: //BOX TOP
                            {
                                nX = this.Left + _SpacingX;
                                nY = this.Top + this.Height + _SpacingY; // every page lays out "Top" with the attached box below
                                break;
                            }
                        case AttachSide.Bottom: //BOX BOTTOM
                            {
                                nX = this.Left + _SpacingX;
                                nY = this.Top + this.Height + _SpacingY;
                                break;
                            }
                        // The named sides never reach this branch. Only a value cast from outside
                        // the enum's range ends up here and is placed as Left.
                        default: //Left
                            {
                                nX = this.Left - _MoveControl.Width - _SpacingX;
                                nY = this.Top + _SpacingY;
                                break;
                            }
                    }
                    // If the attached control is also a UserControlExt, each assignment fires its
                    // OnMove, which then places its own attached control in turn.
                    _MoveControl.Left = nX;
                    _MoveControl.Top = nY;
                }
            }
        }

        // Move

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            AdjustSize();
            // Mono scrolls a panel by moving its children one after another: place the attached box again once all have moved
            if (IsHandleCreated && _MoveControl != null)
                BeginInvoke(new MethodInvoker(AdjustSize));
        }

        // Resize

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Width and Height feed the Right, Top and Bottom positions, so a resize has to place
            // the attached control again.
            AdjustSize();
        }

        #region Not Serializable
        /// <summary>
        /// Because this uses new, null is returned only through references typed as UserControlExt
        /// or a subclass. Code holding a plain Control still sees the real Name.
        /// </summary>
        [Browsable(false)]
        public new string Name
        {
            get
            {
                return null;
            }
        }

        public virtual bool ShouldSerializeName()
        {
            return false;
        }
        #endregion

        protected override void OnHandleCreated(EventArgs e)
        {
            // The flag is set before the base call, so any HandleCreated event handler already
            // finds placement turned on.
            InitializeAutoArrangement();
            base.OnHandleCreated(e);
        }

        // Our initialize event
        private void InitializeAutoArrangement()
        {
            _InitializeAutoArrangementComplete = true;
            // The first placement is done with layout suspended, then one explicit layout pass
            // applies it.
            this.SuspendLayout();
            AdjustSize();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

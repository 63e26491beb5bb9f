using System;
using System.Linq;
using System.Windows.Forms;

namespace TALVALIX
{
	public class FormBinder
	{
		#region Private data ..................................................
		private Control ParentEditor;
		private Form MyForm1;
		private Form MyForm2;
		#endregion
		#region Private functions .............................................
		private Form FindOwnerForm(Control Child)
		{
			if (Child == null) // We reached the end, no parent was found
				return null;
			else if (Child is Form)
				return (Form)Child;
			else
				return FindOwnerForm(Child.Parent);
		}
		#endregion
		#region Setup and tear down ...........................................
		public FormBinder() { }
		private void SubEvents(bool force)
		{
			// With force set, parent disposal is not watched, so only closing the popup or the
			// owner form ends the binding.
			if ((ParentEditor != null) && !force)
				ParentEditor.Disposed += new EventHandler(MyEditor_Closed);
			if (MyForm1 != null)
				MyForm1.FormClosing += new FormClosingEventHandler(MyWindow_Close);
			if (MyForm2 != null)
				MyForm2.FormClosing += new FormClosingEventHandler(MyWindow_Close);
		}
		private void UnsubEvents()
		{
			if (ParentEditor != null)
				ParentEditor.Disposed -= new EventHandler(MyEditor_Closed);
			if (MyForm1 != null)
				MyForm1.FormClosing -= new FormClosingEventHandler(MyWindow_Close);
			if (MyForm2 != null)
				MyForm2.FormClosing -= new FormClosingEventHandler(MyWindow_Close);
		}
		#endregion
		#region Event handling ................................................
		// Parent control closes
		private void MyEditor_Closed(Object Sender, EventArgs e)
		{
			if (MyForm1 != null)
				MyForm1.Close();
		}
		// The window has closed itself.
		private void MyWindow_Close(Object Sender, FormClosingEventArgs e)
		{
			// Unsubscribe from events
			UnsubEvents();
			// Release references
			ParentEditor = null;
			MyForm1 = null;
			MyForm2 = null;
		}
		#endregion
		#region Public interface ..............................................
		public Form BoundForm
		{
			get { return MyForm1; }
		}
		/// <summary>
		/// The Attach function is used to assign our popup window and its parent editor to a
		/// tracking class.
		///
		/// This ensures that our popup window is closed when the parent editor is closed.
		/// </summary>
		/// <param name="e">A Windows.Forms popup editor with a parent.</param>
		public void Attach(Form e, Control p)
		{
			Attach(e, p, false);
		}
		public void Attach(Form e, Control p, bool force)
		{
			// Detach the previous binding first, while the old fields are still set, so its
			// handlers come off the old controls. The handler ignores its null arguments.
			if (MyForm1 != null)
				MyWindow_Close(null, null);
			ParentEditor = p;
			MyForm1 = e;
			// Null when p has no Form ancestor. If p is itself a Form, p is returned.
			MyForm2 = FindOwnerForm(p);
			SubEvents(force);
		}
		/// <summary>
		/// Returns true when the window is active, false when the window has closed.
		/// </summary>
		public bool IsActive
		{
			get
			{	// Check to see if the window has closed.
				// Closing either tracked form sets MyForm1 to null.
				if (MyForm1 != null)
					return true;
				return false;
			}
		}
		#endregion
	}
}

namespace NHC_PROGRAM.Devices
{
    /// <summary>
    /// Everything the backend reads from or writes to the notebook's hardware: the "driver". Each area adds its
    /// members in its own file (INotebookDevice.&lt;Area&gt;.cs). NotebookDevice loads the implementation from the
    /// program folder.
    /// </summary>
    public partial interface INotebookDevice
    {
    }
}

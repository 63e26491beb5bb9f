namespace NHC_PROGRAM.Devices
{
    /// <summary>What the backend reads from or writes to the notebook's hardware: the "driver".</summary>
    public partial interface INotebookDevice
    {
    }
}

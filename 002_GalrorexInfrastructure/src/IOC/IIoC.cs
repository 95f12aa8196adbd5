namespace Galrorex.Infrastructure.IOC
{
    /// <summary>
    /// The container that callers hand to UserControlViewExt.
    /// </summary>
    public interface IIoC
    {
    }
}

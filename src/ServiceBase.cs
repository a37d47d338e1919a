namespace AddIn.Core
{
    /// <summary>
    /// Base class of the shell's services.
    /// </summary>
    public abstract class ServiceBase
    {
    }
}

namespace MoadianApplication.Services
{
    /// <summary>
    /// Handed to the main form by the container; the form runs its update scripts itself.
    /// </summary>
    public class UpdateService : IUpdateService
    {
    }
}

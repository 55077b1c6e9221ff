/*
 * Empty interface; UpdateService implements it with no members.
 */
namespace MoadianApplication.Services
{
    public interface IUpdateService
    {
    }
}

/*
 * Empty base that gives each service type a shared, lazily created Instance through Singleton.
 */
namespace PelroNia.WinClient.Infrastructure
{
    public abstract class ServiceBase<TService>: Singleton<TService>
    {
        
    }
}

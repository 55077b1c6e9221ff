/*
 * Holds connection settings: a base URL, client id, private key and a developer mode flag.
 */
namespace MoadianApplication.Models
{
    public  class SettingsModel
    {
        public string BaseURL { get; set; }
        public string ClientId { get; set; }
        public string PrivateKey { get; set; }
        public bool DeveloperMode { get; set; }
    }
}

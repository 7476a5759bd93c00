/*
 * Declares one method that supplies an HttpClientHandler for building HTTP clients.
 */
using System.Net.Http;

namespace DorriTia.Services
{
    public interface IHTTPClientHandlerCreationService
    {
        HttpClientHandler GetInsecureHandler();
    }
}

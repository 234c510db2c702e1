/*
 * Wraps a single GET request behind an interface and returns the raw HttpResponseMessage to the
 * caller.
 */
namespace Melnolin.DoseVision2.Application.Services.Abstractions
{
    using System.Net.Http;
    using System.Threading.Tasks;

    public interface IHttpClientAbstraction
    {
        Task<HttpResponseMessage> GetAsync(string requestUri);
    }
}

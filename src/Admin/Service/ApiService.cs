/*
 * Wraps the injected HttpClient in three JSON calls, with each endpoint resolved against the
 * client's BaseAddress.
 */
using Admin.Service.IService;
using System.Net.Http.Json;

namespace Admin.Service
{
    public class ApiService : IApiService
    {
        private readonly HttpClient _httpClient;

        public ApiService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<T> GetAsync<T>(string endpoint)
        {
            // GetFromJsonAsync throws on a non-success status, while PostAsync and PutAsync report
            // failure through their return values instead.
            return await _httpClient.GetFromJsonAsync<T>(endpoint);
        }

        public async Task<TResponse> PostAsync<TRequest, TResponse>(string endpoint, TRequest data)
        {
            var response = await _httpClient.PostAsJsonAsync(endpoint, data);
            // A refused POST yields default(TResponse), which is null for reference types, and its
            // body is not read.
            return response.IsSuccessStatusCode ? await response.Content.ReadFromJsonAsync<TResponse>() : default;
        }

        public async Task<bool> PutAsync<T>(string endpoint, T data)
        {
            var response = await _httpClient.PutAsJsonAsync(endpoint, data);
            return response.IsSuccessStatusCode;
        }
    }
}

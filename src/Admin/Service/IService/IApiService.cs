namespace Admin.Service.IService
{
    /// <summary>
    /// Calls the shop's REST API; endpoints are relative to the setting ApiUrl.
    /// </summary>
    public interface IApiService
    {
        Task<T> GetAsync<T>(string endpoint);
        /// <summary>
        /// Returns the created record, or null when the API refuses it.
        /// </summary>
        Task<TResponse> PostAsync<TRequest, TResponse>(string endpoint, TRequest data);
        /// <summary>
        /// Returns true when the API accepts the change.
        /// </summary>
        Task<bool> PutAsync<T>(string endpoint, T data);
    }
}

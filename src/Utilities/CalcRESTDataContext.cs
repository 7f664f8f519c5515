/*
 * Sends the CRUD calls for one entity type to a JSON REST API whose base address comes from the
 * APIAddress app setting. The controller path segment, and the query strings for create, update
 * and remove, are built only when T is Region. Every call throws HttpRequestException on a
 * non-success status. As a result, a returned bool is always true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using AzurePricing.Entities;
using System.Configuration;
using AzurePricing.BaseClasses;
using System.Net;

namespace AzurePricing.Utilities
{
    public class CalcRESTDataContext<T> where T : BaseClasses.BaseEntity, new()
    {
        private HttpClient client;

        /// <summary>
        /// Chosen by the type's simple name; any T not named Region yields null.
        /// </summary>
        private string Controller
        {
            get
            {
                switch (typeof(T).Name)
                {
                    case "Region":
                        return "region";
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// The proxy authenticates with the current user's default credentials, while requests to
        /// the API itself are sent without them.
        /// </summary>
        public CalcRESTDataContext()
        {
            client = new HttpClient(new HttpClientHandler()
            {
                Proxy = new WebProxy()
                {
                    UseDefaultCredentials = true,
                },
                UseDefaultCredentials = false,
            });
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["APIAddress"]);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task<IEnumerable<T>> GetAllAsync()
        {
            // Joins the pieces as plain strings, so the configured address must end where the
            // controller segment should begin; the JSON body is then deserialized into T objects
            // by ReadAsAsync.
            string requestUri = client.BaseAddress + this.Controller + "/all";
            HttpResponseMessage response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsAsync<IEnumerable<T>>();
        }

        public async Task<bool> CreateAsync(T t)
        {
            string requestUri = null;

            switch (typeof(T).Name)
            {
                case "Region":
                    Region region = t as Region;
                    requestUri = this.Controller + "/create?name=" + Uri.EscapeDataString(region.Name ?? string.Empty) + "&description=" + Uri.EscapeDataString(region.Desc ?? string.Empty);
                    break;
            }

            // The relative URI is resolved against BaseAddress. Null Name or Desc values are sent
            // as empty parameters, and EscapeDataString turns a name like "East US" into
            // "East%20US".
            HttpResponseMessage response = await client.PostAsync(requestUri, null);
            response.EnsureSuccessStatusCode();

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> UpdateAsync(T t)
        {
            string requestUri = null;

            switch (typeof(T).Name)
            {
                case "Region":
                    Region region = t as Region;
                    requestUri = this.Controller + "/update?name=" + Uri.EscapeDataString(region.Name ?? string.Empty) + "&description=" + Uri.EscapeDataString(region.Desc ?? string.Empty) + "&region_id=" + region.ID;
                    break;
            }

            HttpResponseMessage response = await client.PostAsync(requestUri, null);
            response.EnsureSuccessStatusCode();

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> RemoveAsync(T t)
        {
            string requestUri = null;

            switch (typeof(T).Name)
            {
                case "Region":
                    Region region = t as Region;
                    requestUri = this.Controller + "/remove?region_id=" + region.ID;
                    break;
            }

            // Removal is sent as a GET request that carries only the region ID.
            HttpResponseMessage response = await client.GetAsync(requestUri);
            response.EnsureSuccessStatusCode();

            return response.IsSuccessStatusCode;
        }
    }
}

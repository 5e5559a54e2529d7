// Stand-in for Azure.ResourceManager.Network, which is not served: only what PlugInAzure calls, the
// network interface of a VM and a public IP address, each read with the ARM GET request of its
// resource id through the ArmClient's pipeline (so through the same endpoint, credential and proxy).
using Azure;
using Azure.Core;
using Azure.Core.Pipeline;
using Azure.ResourceManager;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Azure.ResourceManager.Network
{
    public static class NetworkExtensions
    {
        public static NetworkInterfaceResource GetNetworkInterfaceResource(this ArmClient client, ResourceIdentifier id)
        {
            return new NetworkInterfaceResource(client, id);
        }

        public static PublicIPAddressResource GetPublicIPAddressResource(this ArmClient client, ResourceIdentifier id)
        {
            return new PublicIPAddressResource(client, id);
        }

        internal static async Task<JsonElement> ReadAsync(HttpPipeline pipeline, System.Uri endpoint, ResourceIdentifier id, CancellationToken cancellationToken)
        {
            HttpMessage message = pipeline.CreateMessage();
            message.Request.Method = RequestMethod.Get;
            message.Request.Uri.Reset(endpoint);
            message.Request.Uri.AppendPath(id.ToString(), false);
            message.Request.Uri.AppendQuery("api-version", "2024-05-01", true);
            message.Request.Headers.Add("Accept", "application/json");
            await pipeline.SendAsync(message, cancellationToken).ConfigureAwait(false);
            if (message.Response.Status != 200)
                throw new RequestFailedException(message.Response);
            using (JsonDocument document = JsonDocument.Parse(message.Response.Content.ToMemory()))
                return document.RootElement.Clone();
        }

        internal static string Text(JsonElement element, params string[] path)
        {
            foreach (string name in path)
                if (element.ValueKind != JsonValueKind.Object || !element.TryGetProperty(name, out element))
                    return null;
            return element.ValueKind == JsonValueKind.String ? element.GetString() : null;
        }
    }

    public class NetworkInterfaceResource : ArmResource
    {
        private NetworkInterfaceData _data;

        internal NetworkInterfaceResource(ArmClient client, ResourceIdentifier id) : base(client, id) { }

        public virtual NetworkInterfaceData Data => _data ?? throw new System.InvalidOperationException("The current instance does not have data, you must call Get first.");

        public virtual async Task<Response<NetworkInterfaceResource>> GetAsync(CancellationToken cancellationToken = default)
        {
            JsonElement json = await NetworkExtensions.ReadAsync(Pipeline, Endpoint, Id, cancellationToken).ConfigureAwait(false);
            NetworkInterfaceData data = new NetworkInterfaceData();
            // Only the IP configurations are read, each with just its private address and the id
            // of its public address; the real NetworkInterfaceData carries every property of the
            // interface.
            if (json.TryGetProperty("properties", out JsonElement properties) && properties.TryGetProperty("ipConfigurations", out JsonElement configurations))
            {
                foreach (JsonElement configuration in configurations.EnumerateArray())
                {
                    string publicId = NetworkExtensions.Text(configuration, "properties", "publicIPAddress", "id");
                    data.IPConfigurations.Add(new NetworkInterfaceIPConfigurationData
                    {
                        PrivateIPAddress = NetworkExtensions.Text(configuration, "properties", "privateIPAddress"),
                        PublicIPAddress = publicId == null ? null : new PublicIPAddressData { Id = new ResourceIdentifier(publicId) }
                    });
                }
            }
            // The Response here holds no raw HTTP response (null), unlike the library, where
            // GetRawResponse gives the one received.
            return Response.FromValue(new NetworkInterfaceResource(Client, Id) { _data = data }, null);
        }
    }

    public class NetworkInterfaceData
    {
        public IList<NetworkInterfaceIPConfigurationData> IPConfigurations { get; } = new List<NetworkInterfaceIPConfigurationData>();
    }

    public class NetworkInterfaceIPConfigurationData
    {
        public string PrivateIPAddress { get; set; }

        public PublicIPAddressData PublicIPAddress { get; set; }
    }

    public class PublicIPAddressResource : ArmResource
    {
        private PublicIPAddressData _data;

        internal PublicIPAddressResource(ArmClient client, ResourceIdentifier id) : base(client, id) { }

        public virtual PublicIPAddressData Data => _data ?? throw new System.InvalidOperationException("The current instance does not have data, you must call Get first.");

        public virtual async Task<Response<PublicIPAddressResource>> GetAsync(CancellationToken cancellationToken = default)
        {
            JsonElement json = await NetworkExtensions.ReadAsync(Pipeline, Endpoint, Id, cancellationToken).ConfigureAwait(false);
            // Only Id and IPAddress are filled here; the library's PublicIPAddressData also
            // carries the other properties of the address.
            PublicIPAddressData data = new PublicIPAddressData { Id = Id, IPAddress = NetworkExtensions.Text(json, "properties", "ipAddress") };
            return Response.FromValue(new PublicIPAddressResource(Client, Id) { _data = data }, null);
        }
    }

    public class PublicIPAddressData
    {
        public ResourceIdentifier Id { get; set; }

        public string IPAddress { get; set; }
    }
}

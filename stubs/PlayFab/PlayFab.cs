// Stand-in for the PlayFab SDK (not PlayFab's code): the pieces that PlayStreamEvents.cs uses.
using System.Text.Json;

namespace PlayFab.SharedModels
{
    public class PlayStreamEventBase
    {
    }
}

namespace PlayFab.PlayStreamModels
{
    // Values travel as numbers.
    public enum NewsStatus { }

    public enum MetricUnit { }

    public enum StatisticResetIntervalOption { }

    public enum PushNotificationPlatform { }

    public enum LoginIdentityProvider { }
}

namespace PlayFab.Json
{
    /// <summary>
    /// Reads and writes the event models, public fields included, through System.Text.Json.
    /// </summary>
    public static class JsonWrapper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T DeserializeObject<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string SerializeObject(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}

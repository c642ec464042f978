using System;
using System.Collections.Generic;
using PlayFab.Json;
using PlayFab.SharedModels;

namespace PlayFab.PlayStreamModels
{
    /// <summary>
    /// Payload of a title news update event; each trailing comment gives the event property the
    /// field carries.
    /// </summary>
    public class TitleNewsUpdatedEventData : PlayStreamEventBase
    {
        public string NewsId; // NewsId,
        public string NewsTitle; // NewsTitle,
        public DateTime DateCreated; // DateCreated,
        /// <summary>
        /// Nullable, so an absent status stays distinct from the enum's default member.
        /// </summary>
        public NewsStatus? Status; // Status
    }

    /// <summary>
    /// Payload raised when CloudScript is published; Revision is the published revision number.
    /// </summary>
    public class TitlePublishedCloudScriptEventData : PlayStreamEventBase
    {
        public int Revision; // Revision,
        public string UserId; // UserId,
        public string DeveloperId; // DeveloperId
    }

    /// <summary>
    /// Payload for a limit change request. Each value appears as a pair of previous and requested
    /// values.
    /// </summary>
    public class TitleRequestedLimitChangeEventData : PlayStreamEventBase
    {
        public string LimitId; // LimitId,
        public string LimitDisplayName; // LimitDisplayName,
        public MetricUnit? Unit; // Unit,
        public string TransactionId; // TransactionId,
        public string PreviousLevelName; // PreviousLevelName,
        /// <summary>
        /// Prices and values are nullable doubles, so a missing figure reads as null rather than
        /// zero.
        /// </summary>
        public double? PreviousPriceUSD; // PreviousPriceUSD,
        public double? PreviousValue; // PreviousValue,
        public string LevelName; // LevelName,
        public double? PriceUSD; // PriceUSD,
        public double? Value; // Value,
        public string UserId; // UserId,
        public string DeveloperId; // DeveloperId
    }

    /// <summary>
    /// Payload for a scheduled task that ran a CloudScript function, with the full execution result
    /// attached.
    /// </summary>
    public class TitleScheduledCloudScriptExecutedEventData : PlayStreamEventBase
    {
        public NameId ScheduledTask; // ScheduledTask,
        public string FunctionName; // FunctionName,
        public ExecuteCloudScriptResult CloudScriptExecutionResult; // CloudScriptExecutionResult
    }

    public class TitleStatisticVersionChangedEventData : PlayStreamEventBase
    {
        public string StatisticName; // StatisticName,
        public uint StatisticVersion; // StatisticVersion,
        /// <summary>
        /// Both reset fields are nullable; null means no scheduled reset value was sent.
        /// </summary>
        public StatisticResetIntervalOption? ScheduledResetInterval; // ScheduledResetInterval,
        public DateTime? ScheduledResetTime; // ScheduledResetTime
    }

    public class TitleStoreUpdatedEventData : PlayStreamEventBase
    {
        public string CatalogVersion; // CatalogVersion,
        public string StoreId; // StoreId,
        public bool Deleted; // Deleted,
        public string UserId; // UserId,
        public string DeveloperId; // DeveloperId
    }

}
namespace PlayFab.PlayStreamModels
{
    /// <summary>
    /// Marked Serializable so serializers that require the attribute include this type.
    /// </summary>
    [Serializable]
    public class CouponGrantedInventoryItem
    {
        public string InstanceId; // InstanceId,
        public string ItemId; // ItemId,
        public string CatalogVersion; // CatalogVersion
    }

    /// <summary>
    /// A log message object (as specified by RFC 3164 https://tools.ietf.org/html/rfc3164#section-4.1)
    /// </summary>
    [Serializable]
    public class LogStatement
    {
        public string Level; // Level,
        public string Message; // Message,
        /// <summary>
        /// Typed as Object so it can hold any JSON value the log entry carries.
        /// </summary>
        public Object Data; // Data
    }

    /// <summary>
    /// The error returned if any exception was throw from a cloudscript function
    /// </summary>
    [Serializable]
    public class ScriptExecutionError
    {
        public string Error; // Error,
        public string Message; // Message,
        public string StackTrace; // StackTrace
    }

    /// <summary>
    /// The result of a CloudScript function call, including the execution status (success, failure), the returned data, and details of the execution (log, execution time)
    /// </summary>
    [Serializable]
    public class ExecuteCloudScriptResult
    {
        public string FunctionName; // FunctionName,
        public int Revision; // Revision,
        /// <summary>
        /// Object-typed because a function may return any JSON shape.
        /// </summary>
        public Object FunctionResult; // FunctionResult,
        public List<LogStatement> Logs; // Logs,
        public double ExecutionTimeSeconds; // ExecutionTimeSeconds,
        public double ProcessorTimeSeconds; // ProcessorTimeSeconds,
        /// <summary>
        /// Unsigned, so a byte count can never be negative.
        /// </summary>
        public uint MemoryConsumedBytes; // MemoryConsumedBytes,
        public int APIRequestsIssued; // APIRequestsIssued,
        public int HttpRequestsIssued; // HttpRequestsIssued,
        public ScriptExecutionError Error; // Error
    }

    [Serializable]
    public class AdCampaignAttribution
    {
        public string Platform; // Platform,
        public string CampaignId; // CampaignId,
        public DateTime AttributedAt; // AttributedAt
    }

    [Serializable]
    public class PushNotificationRegistration
    {
        public PushNotificationPlatform? Platform; // Platform,
        public string NotificationEndpointARN; // NotificationEndpointARN
    }

    /// <summary>
    /// Basic profile information for the current user
    /// </summary>
    [Serializable]
    public class PlayerLinkedAccount
    {
        public LoginIdentityProvider? Platform; // Platform,
        public string PlatformUserId; // PlatformUserId,
        public string Username; // Username,
        public string Email; // Email
    }

    [Serializable]
    public class PlayerStatistic
    {
        public string Id; // Id,
        public int StatisticVersion; // StatisticVersion,
        public int StatisticValue; // StatisticValue,
        public string Name; // Name
    }

    [Serializable]
    public class APISettings
    {
        public bool AllowClientToAddVirtualCurrency; // AllowClientToAddVirtualCurrency,
        public bool AllowClientToSubtractVirtualCurrency; // AllowClientToSubtractVirtualCurrency,
        public bool AllowClientToPostPlayerStatistics; // AllowClientToPostPlayerStatistics,
        public bool AllowClientToStartGames; // AllowClientToStartGames,
        public bool AllowServerToDeleteUsers; // AllowServerToDeleteUsers,
        public bool UseSandboxPayments; // UseSandboxPayments,
        public bool UseExternalGameServerProvider; // UseExternalGameServerProvider,
        public bool AllowNonUniquePlayerDisplayNames; // AllowNonUniquePlayerDisplayNames
    }

    /// <summary>
    /// string Name and Id pair.
    /// </summary>
    [Serializable]
    public class NameId
    {
        /// <summary>
        /// Unlike the other models, these fields carry no property-name comments.
        /// </summary>
        public string Name;
        public string Id;
    }

    [Serializable]
    public class PlayStreamEventHistory
    {
        /// <summary>
        /// Links this event to the trigger and event that caused it.
        /// </summary>
        public string ParentTriggerId; // ParentTriggerId,
        public string ParentEventId; // ParentEventId,
        public bool TriggeredEvents; // TriggeredEvents
    }
}

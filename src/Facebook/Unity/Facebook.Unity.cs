/*
 * Declares Facebook delegate types, platform and HTTP method enums, and result interfaces
 * extending IResult for token refresh, app links and app requests.
 */
using System.Collections.Generic;

namespace Facebook.Unity
{
    // --- DELEGATES ---
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void HideUnityDelegate(bool isUnityShown);

    // --- ENUMS ---
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown is explicitly zero, so an unassigned field of this enum reads as Unknown.
        /// </summary>
        Unknown = 0,
        Android = 1,
        IOS = 2,
        WebGL = 3,
        WebPlayer = 4,
    }

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    // --- INTERFACES ---
    public interface IAccessTokenRefreshResult : IResult
    {
        AccessToken AccessToken {get;}
    }

    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }

        string Ref { get; }

        /// <summary>
        /// Values are untyped objects, so callers must cast each entry they read.
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }

        IEnumerable<string> To { get; }
    }

}

/*
 * Declares a result contract exposing a Status, and a callback interface accepting only types that
 * implement it.
 */
using Com.Google.Android.Gms.Common;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames;

namespace Com.Google.Android.Gms.Common.Api {
    public interface Result {
        Status getStatus();
    }

    public interface ResultCallback<R> where R : Result { 
        void onResult(R result);
    }
}

/*
 * Internal signature for reporting an id's progress with a success callback.
 */
namespace GooglePlayGames {
    using System;
    
    
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}

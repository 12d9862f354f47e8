/*
 * Declares event visibility values, numbered from 1 rather than 0, and a client that fetches
 * events from a chosen data source and increments them.
 */
namespace GooglePlayGames.BasicApi.Events {
    using System;
    using System.Collections.Generic;
    
    
    public enum EventVisibility : int {
        
        // Fields
        Hidden = 1,
        Revealed = 2,
    }
    public interface IEventsClient {
        void FetchAllEvents(GooglePlayGames.BasicApi.DataSource source, System.Action<GooglePlayGames.BasicApi.ResponseStatus, System.Collections.Generic.List<GooglePlayGames.BasicApi.Events.IEvent>> callback);
        void FetchEvent(GooglePlayGames.BasicApi.DataSource source, string eventId, System.Action<GooglePlayGames.BasicApi.ResponseStatus, GooglePlayGames.BasicApi.Events.IEvent> callback);
        /// <summary>
        /// Takes a uint, so callers cannot pass a negative step count.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

/*
 * Fetches all events, or one by id, from a chosen DataSource through callbacks that report a
 * ResponseStatus, and increments an event by an unsigned step count.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;


namespace GooglePlayGames.BasicApi.Events
	{
	public interface IEventsClient
		{
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

		void IncrementEvent(string eventId, uint stepsToIncrement);
		}
	}

/*
 * Works out which event is live by checking the local clock against fixed date windows. Each event
 * has two independent windows, one for its sale and one for its prize. The EventType values index
 * the sprite-name arrays and the scene's eventPrize array. The window checks run in declaration
 * order, so if windows overlap, the first match wins.
 */
using UnityEngine;
using System;
using DebugUtility;
using Debug = DebugUtility.Debug;

//! This class is used to drive Event related functions.
public static class cEventsManager
{
	private static bool _eventDisabled = false;
	#region public members
	//Add any new entry at LAST ONLY
	public enum EventType
	{
		/// <summary>
		/// eNone is -1, so the real events number from 0 and map straight onto array slots.
		/// Appending keeps existing indices stable.
		/// </summary>
		eNone = -1,
		eMultiplePowerUpsEvent,
		eGrantAWishEvent,
		eBreakEggsEvent
	}
	
	public static EventType GetActiveSaleEvent()
	{
		// DateTime.Now is local device time, and both window ends are inclusive.
		DateTime eventCheckDate = DateTime.Now;
		
		if(eventCheckDate >= MultiplePowerUpsEventSaleStartDate && eventCheckDate <= MultiplePowerUpsEventSaleEndDate)
		{
			return EventType.eMultiplePowerUpsEvent;
		}
		
		if(eventCheckDate >= GrantAWishEventSaleStartDate && eventCheckDate <= GrantAWishEventSaleEndDate)
		{
			return EventType.eGrantAWishEvent;
		}
		
		if(eventCheckDate >= BreakEggsEventSaleStartDate && eventCheckDate <= BreakEggsEventSaleEndDate)
		{
			return EventType.eBreakEggsEvent;
		}
		
		return EventType.eNone;
	}
	
	/*!
		Get sale sprite name.
	*/
	static string[] EventSaleSpriteName = new string[]
	{
		"Multi_Power_Sale_Btn",
		"Music_Sale_Btn",
		"hallowean_Sale_Btn"
	};
	
	public static string GetActiveSaleSpriteName()
	{
		if(!IsEventSaleValid() || EventSaleSpriteName.Length == 0)
		{
			return string.Empty;
		}
		
		int eventIndex = (int)GetActiveSaleEvent();
		
		// An index of -1 (eNone) or one past the array's end, such as 3 with three names, returns
		// an empty name instead of throwing.
		if(eventIndex < 0 || eventIndex > EventSaleSpriteName.Length-1)
		{
			return string.Empty;
		}
		else
		{
			return EventSaleSpriteName[(int)GetActiveSaleEvent()];
		}
	}
	
	/*!	
		Event Sale dates.
	*/
	public static DateTime MultiplePowerUpsEventSaleStartDate = new DateTime(2016,2,12);
	/// <summary>
	/// End times are set to 23:59:59 so the whole last day counts, while start dates begin at
	/// midnight.
	/// </summary>
	public static DateTime MultiplePowerUpsEventSaleEndDate = new DateTime(2016,2,15,23,59,59);
	public static DateTime GrantAWishEventSaleStartDate = new DateTime(2016,3,17);
	public static DateTime GrantAWishEventSaleEndDate = new DateTime(2016,3,20,23,59,59);
	public static DateTime BreakEggsEventSaleStartDate = new DateTime(2016,3,25);
	public static DateTime BreakEggsEventSaleEndDate = new DateTime(2016,3,28,23,59,59);
	
	
	public static bool IsEventSaleValid()
	{
		return EventType.eNone != GetActiveSaleEvent();
	}
	
	public static DateTime GetActiveSaleEndDate()
	{
		if(GetActiveSaleEvent() == EventType.eBreakEggsEvent)
		{
			return BreakEggsEventSaleEndDate;
		}
		else if(GetActiveSaleEvent() == EventType.eMultiplePowerUpsEvent)
		{
			return MultiplePowerUpsEventSaleEndDate;
		}
		else if(GetActiveSaleEvent() == EventType.eGrantAWishEvent)
		{
			return GrantAWishEventSaleEndDate;
		}
		// With no active sale this returns the current time, so subtracting now from it gives
		// roughly zero.
		return DateTime.Now;
	}
	
	/*!
		Returns the time span left for event to end.
	*/
	public static TimeSpan GetEventSaleExpireSpan()
	{
		if(!IsEventSaleValid())
		{
			Debug.LogError("Event is not enabled on server.");
			// A default TimeSpan is zero length.
			return new TimeSpan();
		}
		
		DateTime today = DateTime.Now;
		
		// For example, at noon on the day before a sale's last day, the span is 1 day 11:59:59.
		TimeSpan expireTime = GetActiveSaleEndDate().Subtract(today);
		
		return expireTime;
	}
	
	/*!
		Get prize gameobject's dependencies.
	*/
	public static GameObject GetEventGameObject()
	{
		if(!isEventValid())
		{
			return null;
		}

		// GameObject.Find looks the object up by name on every call and finds only active objects,
		// so a missing or inactive object makes GetComponent throw here.
		pInactiveReferences inactiveReferences   = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		// The eventPrize entries must be ordered like EventType.
		GameObject eventGameObject 				 = inactiveReferences.eventPrize[(int)GetActiveEvent()];
		
		return eventGameObject;
	}

	public static bool isEventValid()
	{
		return EventType.eNone != GetActiveEvent();
	}
	
	//! Returns an active offers if is on else returns "EventType.eNone".
	public static EventType GetActiveEvent()
	{
		// With the shown values, each event's sale window lies inside its prize window, so a prize
		// can be active while no sale is.
		DateTime eventCheckDate = DateTime.Now;
		
		if(eventCheckDate >= MultiplePowerUpsEventPrizeStartDate && eventCheckDate <= MultiplePowerUpsEventPrizeEndDate)
		{
			return EventType.eMultiplePowerUpsEvent;
		}
		
		if(eventCheckDate >= GrantAWishEventPrizeStartDate && eventCheckDate <= GrantAWishEventPrizeEndDate)
		{
			return EventType.eGrantAWishEvent;
		}
		
		if(eventCheckDate >= BreakEggsEventPrizeStartDate && eventCheckDate <= BreakEggsEventPrizeEndDate)
		{
			return EventType.eBreakEggsEvent;
		}
		
		return EventType.eNone;
	}

	/*!
		Event Prize dates.
	*/
	public static DateTime MultiplePowerUpsEventPrizeStartDate = new DateTime(2016,2,5);
	public static DateTime MultiplePowerUpsEventPrizeEndDate = new DateTime(2016,2,20,23,59,59);
	public static DateTime GrantAWishEventPrizeStartDate = new DateTime(2016,3,11);
	public static DateTime GrantAWishEventPrizeEndDate = new DateTime(2016,3,21,23,59,59);
	public static DateTime BreakEggsEventPrizeStartDate = new DateTime(2016,3,23);
	public static DateTime BreakEggsEventPrizeEndDate = new DateTime(2016,4,9,23,59,59);
	
	static string[] EventSpriteName = new string[]
	{
		"Multi_Power_Prize_Btn",
		"Music_Prize_Btn",
		"Hallowean_Prize_Btn"
	};

	public static string GetActiveEventSpriteName()
	{
		if(!isEventValid())
		{
			Debug.Log("isEventValid");
			return string.Empty;
		}
		
		int eventIndex = (int)GetActiveEvent();
		
		if(eventIndex < 0 || eventIndex > EventSpriteName.Length-1)
		{
			Debug.Log("isEventValid :: " + eventIndex);
			return string.Empty;
		}
		else
		{
			return EventSpriteName[(int)GetActiveEvent()];
		}
	}
	
	public static bool EventDisabled {
		get {
			return _eventDisabled;
		}
		set {
			_eventDisabled = value;
		}
	}
	#endregion
}

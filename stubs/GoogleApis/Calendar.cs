// Stand-in for Google.Apis.Calendar.v3 (not served here): events.list only.
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
using Google.Apis.StandIn;
using Google.Apis.Util;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService : StandInService
    {
        public static class Scope
        {
            public const string Calendar = "https://www.googleapis.com/auth/calendar";
            public const string CalendarEventsReadonly = "https://www.googleapis.com/auth/calendar.events.readonly";
        }

        public CalendarService(Initializer initializer) : base(initializer, "calendar", "https://www.googleapis.com/calendar/v3/", "calendar/v3/")
        {
            Events = new EventsResource(this);
        }

        public EventsResource Events { get; }
    }

    public class EventsResource
    {
        private readonly IClientService service;

        public EventsResource(IClientService service)
        {
            this.service = service;
        }

        public ListRequest List(string calendarId) => new ListRequest(service, calendarId);

        public class ListRequest : StandInRequest<Events>
        {
            public enum OrderByEnum
            {
                [StringValue("startTime")] StartTime,
                [StringValue("updated")] Updated
            }

            public ListRequest(IClientService service, string calendarId) : base(service, "list", "GET", "calendars/{calendarId}/events")
            {
                CalendarId = calendarId;
                Add("calendarId", true);
                Add("timeMin", false);
                Add("timeMax", false);
                Add("showDeleted", false);
                Add("singleEvents", false);
                Add("orderBy", false);
            }

            [RequestParameter("calendarId", RequestParameterType.Path)]
            public string CalendarId { get; private set; }

            public DateTime? TimeMin { get; set; }
            public DateTime? TimeMax { get; set; }

            [RequestParameter("timeMin", RequestParameterType.Query)]
            public string TimeMinText => TimeMin?.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");

            [RequestParameter("timeMax", RequestParameterType.Query)]
            public string TimeMaxText => TimeMax?.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");

            [RequestParameter("showDeleted", RequestParameterType.Query)]
            public bool? ShowDeleted { get; set; }

            [RequestParameter("singleEvents", RequestParameterType.Query)]
            public bool? SingleEvents { get; set; }

            [RequestParameter("orderBy", RequestParameterType.Query)]
            public OrderByEnum? OrderBy { get; set; }
        }
    }
}

namespace Google.Apis.Calendar.v3.Data
{
    public class Events
    {
        [Newtonsoft.Json.JsonProperty("items")] public IList<Event> Items { get; set; }
    }

    public class Event
    {
        [Newtonsoft.Json.JsonProperty("summary")] public string Summary { get; set; }
        [Newtonsoft.Json.JsonProperty("htmlLink")] public string HtmlLink { get; set; }
        [Newtonsoft.Json.JsonProperty("start")] public EventDateTime Start { get; set; }
    }

    public class EventDateTime
    {
        [Newtonsoft.Json.JsonProperty("dateTime")] public DateTime? DateTime { get; set; }
    }
}

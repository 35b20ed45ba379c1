// Stand-in for Google.Apis.Sheets.v4 (not served here): spreadsheets.create and get, and
// spreadsheets.values get, append and update, as GSheetDocumentManagement calls them.
using System.Collections.Generic;
using Google.Apis.Services;
using Google.Apis.Sheets.v4.Data;
using Google.Apis.StandIn;
using Google.Apis.Util;

namespace Google.Apis.Sheets.v4
{
    public class SheetsService : StandInService
    {
        public static class Scope
        {
            public const string Spreadsheets = "https://www.googleapis.com/auth/spreadsheets";
        }

        public SheetsService(Initializer initializer) : base(initializer, "sheets", "https://sheets.googleapis.com/", "")
        {
            Spreadsheets = new SpreadsheetsResource(this);
        }

        public SpreadsheetsResource Spreadsheets { get; }
    }

    public class SpreadsheetsResource
    {
        private readonly IClientService service;

        public SpreadsheetsResource(IClientService service)
        {
            this.service = service;
            Values = new ValuesResource(service);
        }

        public ValuesResource Values { get; }

        public CreateRequest Create(Spreadsheet body) => new CreateRequest(service, body);

        public GetRequest Get(string spreadsheetId) => new GetRequest(service, spreadsheetId);

        public class CreateRequest : StandInRequest<Spreadsheet>
        {
            public CreateRequest(IClientService service, Spreadsheet body) : base(service, "create", "POST", "v4/spreadsheets", body)
            {
            }
        }

        public class GetRequest : StandInRequest<Spreadsheet>
        {
            public GetRequest(IClientService service, string spreadsheetId) : base(service, "get", "GET", "v4/spreadsheets/{spreadsheetId}")
            {
                SpreadsheetId = spreadsheetId;
                Add("spreadsheetId", true);
            }

            [RequestParameter("spreadsheetId", RequestParameterType.Path)]
            public string SpreadsheetId { get; private set; }
        }

        public class ValuesResource
        {
            private readonly IClientService service;

            public ValuesResource(IClientService service)
            {
                this.service = service;
            }

            public GetRequest Get(string spreadsheetId, string range) => new GetRequest(service, spreadsheetId, range);

            public AppendRequest Append(ValueRange body, string spreadsheetId, string range) => new AppendRequest(service, body, spreadsheetId, range);

            public UpdateRequest Update(ValueRange body, string spreadsheetId, string range) => new UpdateRequest(service, body, spreadsheetId, range);

            public abstract class RangeRequest<TResponse> : StandInRequest<TResponse>
            {
                protected RangeRequest(IClientService service, string method, string httpMethod, string path, object body, string spreadsheetId, string range)
                    : base(service, method, httpMethod, path, body)
                {
                    SpreadsheetId = spreadsheetId;
                    Range = range;
                    Add("spreadsheetId", true);
                    Add("range", true);
                }

                [RequestParameter("spreadsheetId", RequestParameterType.Path)]
                public string SpreadsheetId { get; private set; }

                [RequestParameter("range", RequestParameterType.Path)]
                public string Range { get; private set; }
            }

            public class GetRequest : RangeRequest<ValueRange>
            {
                public GetRequest(IClientService service, string spreadsheetId, string range)
                    : base(service, "get", "GET", "v4/spreadsheets/{spreadsheetId}/values/{range}", null, spreadsheetId, range)
                {
                }
            }

            public class AppendRequest : RangeRequest<AppendValuesResponse>
            {
                public enum ValueInputOptionEnum
                {
                    [StringValue("RAW")] RAW,
                    [StringValue("USER_ENTERED")] USERENTERED
                }

                public AppendRequest(IClientService service, ValueRange body, string spreadsheetId, string range)
                    : base(service, "append", "POST", "v4/spreadsheets/{spreadsheetId}/values/{range}:append", body, spreadsheetId, range)
                {
                    Add("valueInputOption", false);
                }

                [RequestParameter("valueInputOption", RequestParameterType.Query)]
                public ValueInputOptionEnum? ValueInputOption { get; set; }
            }

            public class UpdateRequest : RangeRequest<UpdateValuesResponse>
            {
                public enum ValueInputOptionEnum
                {
                    [StringValue("RAW")] RAW,
                    [StringValue("USER_ENTERED")] USERENTERED
                }

                public UpdateRequest(IClientService service, ValueRange body, string spreadsheetId, string range)
                    : base(service, "update", "PUT", "v4/spreadsheets/{spreadsheetId}/values/{range}", body, spreadsheetId, range)
                {
                    Add("valueInputOption", false);
                }

                [RequestParameter("valueInputOption", RequestParameterType.Query)]
                public ValueInputOptionEnum? ValueInputOption { get; set; }
            }
        }
    }
}

namespace Google.Apis.Sheets.v4.Data
{
    public class Spreadsheet
    {
        [Newtonsoft.Json.JsonProperty("spreadsheetId")] public string SpreadsheetId { get; set; }
        [Newtonsoft.Json.JsonProperty("properties")] public SpreadsheetProperties Properties { get; set; }
        [Newtonsoft.Json.JsonProperty("sheets")] public IList<Sheet> Sheets { get; set; }
    }

    public class SpreadsheetProperties
    {
        [Newtonsoft.Json.JsonProperty("title")] public string Title { get; set; }
    }

    public class Sheet
    {
        [Newtonsoft.Json.JsonProperty("properties")] public SheetProperties Properties { get; set; }
    }

    public class SheetProperties
    {
        [Newtonsoft.Json.JsonProperty("title")] public string Title { get; set; }
    }

    public class ValueRange
    {
        [Newtonsoft.Json.JsonProperty("range")] public string Range { get; set; }
        [Newtonsoft.Json.JsonProperty("values")] public IList<IList<object>> Values { get; set; }
    }

    public class AppendValuesResponse
    {
        [Newtonsoft.Json.JsonProperty("spreadsheetId")] public string SpreadsheetId { get; set; }
    }

    public class UpdateValuesResponse
    {
        [Newtonsoft.Json.JsonProperty("updatedRows")] public int? UpdatedRows { get; set; }
    }
}

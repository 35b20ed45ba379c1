// Stand-in for Google.Apis.Docs.v1 (not served here): documents.get only.
using System.Collections.Generic;
using Google.Apis.Docs.v1.Data;
using Google.Apis.Services;
using Google.Apis.StandIn;
using Google.Apis.Util;

namespace Google.Apis.Docs.v1
{
    public class DocsService : StandInService
    {
        public static class Scope
        {
            public const string DocumentsReadonly = "https://www.googleapis.com/auth/documents.readonly";
        }

        public DocsService(Initializer initializer) : base(initializer, "docs", "https://docs.googleapis.com/", "")
        {
            Documents = new DocumentsResource(this);
        }

        public DocumentsResource Documents { get; }
    }

    public class DocumentsResource
    {
        private readonly IClientService service;

        public DocumentsResource(IClientService service)
        {
            this.service = service;
        }

        public GetRequest Get(string documentId) => new GetRequest(service, documentId);

        public class GetRequest : StandInRequest<Document>
        {
            public GetRequest(IClientService service, string documentId) : base(service, "get", "GET", "v1/documents/{documentId}")
            {
                DocumentId = documentId;
                Add("documentId", true);
            }

            [RequestParameter("documentId", RequestParameterType.Path)]
            public string DocumentId { get; private set; }
        }
    }
}

namespace Google.Apis.Docs.v1.Data
{
    public class Document
    {
        [Newtonsoft.Json.JsonProperty("title")] public string Title { get; set; }
        [Newtonsoft.Json.JsonProperty("body")] public Body Body { get; set; }
    }

    public class Body
    {
        [Newtonsoft.Json.JsonProperty("content")] public IList<StructuralElement> Content { get; set; }
    }

    public class StructuralElement
    {
        [Newtonsoft.Json.JsonProperty("paragraph")] public Paragraph Paragraph { get; set; }
    }

    public class Paragraph
    {
        [Newtonsoft.Json.JsonProperty("elements")] public IList<ParagraphElement> Elements { get; set; }
    }

    public class ParagraphElement
    {
        [Newtonsoft.Json.JsonProperty("textRun")] public TextRun TextRun { get; set; }
    }

    public class TextRun
    {
        [Newtonsoft.Json.JsonProperty("content")] public string Content { get; set; }
    }
}

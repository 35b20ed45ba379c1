// Stand-in: the shared base of the replacement Google API clients (Docs, Sheets,
// Calendar) written over the served Google.Apis core. Each client sends the same REST request
// as the real client library.
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;

namespace Google.Apis.StandIn
{
    public abstract class StandInService : BaseClientService
    {
        private readonly string name;
        private readonly string defaultBaseUri;
        private readonly string basePath;

        protected StandInService(Initializer initializer, string name, string defaultBaseUri, string basePath) : base(initializer)
        {
            this.name = name;
            this.defaultBaseUri = defaultBaseUri;
            this.basePath = basePath;
        }

        public override string Name => name;
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, defaultBaseUri);
        public override string BasePath => basePath;
        public override string BatchUri => BaseUri + "batch";
        public override string BatchPath => "batch";
        public override IList<string> Features => new string[0];
    }

    /// <summary>
    /// A request with a method name, HTTP method, REST path and optional JSON body; subclasses
    /// declare their parameters as [RequestParameter] properties and register them with Add.
    /// </summary>
    public abstract class StandInRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        private readonly string methodName;
        private readonly string restPath;
        private readonly string httpMethod;
        private readonly object body;

        protected StandInRequest(IClientService service, string methodName, string httpMethod, string restPath, object body = null) : base(service)
        {
            this.methodName = methodName;
            this.httpMethod = httpMethod;
            this.restPath = restPath;
            this.body = body;
            InitParameters();
        }

        public override string MethodName => methodName;
        public override string HttpMethod => httpMethod;
        public override string RestPath => restPath;

        protected override object GetBody() => body;

        protected void Add(string name, bool inPath)
        {
            RequestParameters.Add(name, new Parameter { Name = name, IsRequired = inPath, ParameterType = inPath ? "path" : "query" });
        }
    }
}

// Stand-in for Google.Apis.Gmail.v1 (not served here): users.getProfile only.
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Services;
using Google.Apis.StandIn;
using Google.Apis.Util;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : StandInService
    {
        public GmailService(Initializer initializer) : base(initializer, "gmail", "https://gmail.googleapis.com/", "")
        {
            Users = new UsersResource(this);
        }

        public UsersResource Users { get; }
    }

    public class UsersResource
    {
        private readonly IClientService service;

        public UsersResource(IClientService service)
        {
            this.service = service;
        }

        public GetProfileRequest GetProfile(string userId) => new GetProfileRequest(service, userId);

        public class GetProfileRequest : StandInRequest<Profile>
        {
            public GetProfileRequest(IClientService service, string userId) : base(service, "getProfile", "GET", "gmail/v1/users/{userId}/profile")
            {
                UserId = userId;
                Add("userId", true);
            }

            [RequestParameter("userId", RequestParameterType.Path)]
            public string UserId { get; private set; }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    public class Profile
    {
        [Newtonsoft.Json.JsonProperty("emailAddress")] public string EmailAddress { get; set; }
    }
}

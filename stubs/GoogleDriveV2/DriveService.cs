/*
 * Stand-in for the Google.Apis.Drive.v2 client library, which is not served here (v3 is, with
 * another surface). It is not the real library: only what GDrive calls, the listing of files, built
 * on the served Google.Apis, which sends the request with the service's credential and reads the
 * JSON answer. The service's address is the setting GOOGLE_DRIVE_BASE_URI, by default the Drive
 * stand-in on this machine (stubs/GoogleDrive, http://127.0.0.1:8202/drive/v2/).
 */
using System;
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Drive.v2
{
    public class DriveService : BaseClientService
    {
        public DriveService(Initializer initializer) : base(initializer)
        {
            Files = new FilesResource(this);
        }

        public FilesResource Files { get; }

        public override string Name => "drive";
        public override string BaseUri => Environment.GetEnvironmentVariable("GOOGLE_DRIVE_BASE_URI") ?? "http://127.0.0.1:8202/drive/v2/";
        public override string BasePath => "drive/v2/";
        public override IList<string> Features => new string[0];
    }

    public class FilesResource
    {
        readonly IClientService service;

        public FilesResource(IClientService service)
        {
            this.service = service;
        }

        public ListRequest List() => new ListRequest(service);

        /// GET files: a page of the files that match Q, and the token of the next page.
        public class ListRequest : ClientServiceRequest<Data.FileList>
        {
            public ListRequest(IClientService service) : base(service)
            {
                InitParameters();
            }

            [RequestParameter("q", RequestParameterType.Query)]
            public virtual string Q { get; set; }

            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }

            public override string MethodName => "list";
            public override string HttpMethod => "GET";
            public override string RestPath => "files";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("q", new Parameter { Name = "q", IsRequired = false, ParameterType = "query" });
                RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
            }
        }
    }
}

namespace Google.Apis.Drive.v2.Data
{
    public class FileList : IDirectResponseSchema
    {
        [JsonProperty("items")]
        public virtual IList<File> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }

        public virtual string ETag { get; set; }
    }

    public class File : IDirectResponseSchema
    {
        [JsonProperty("title")]
        public virtual string Title { get; set; }

        [JsonProperty("mimeType")]
        public virtual string MimeType { get; set; }

        [JsonProperty("downloadUrl")]
        public virtual string DownloadUrl { get; set; }

        [JsonProperty("exportLinks")]
        public virtual IDictionary<string, string> ExportLinks { get; set; }

        public virtual string ETag { get; set; }
    }
}

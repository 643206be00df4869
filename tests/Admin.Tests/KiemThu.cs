using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Admin.Service;
using Admin.Service.IService;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using BanHangPage = Admin.Components.Pages.BanHang.BanHang;

namespace Admin.Tests
{
    /// <summary>
    /// Answers as the shop's API does, later than the call as over a network, and keeps each
    /// request as "METHOD Entity body".
    /// </summary>
    public class GiaApi : HttpMessageHandler
    {
        public readonly List<string> YeuCau = new List<string>();
        public readonly Dictionary<string, object> DuLieu = new Dictionary<string, object>();
        public readonly HashSet<string> TuChoi = new HashSet<string>();
        private int id = 10;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            await Task.Yield();
            var entity = request.RequestUri.Segments.Last();
            var body = request.Content == null ? "" : await request.Content.ReadAsStringAsync(cancellationToken);
            YeuCau.Add($"{request.Method} {entity} {body}".Trim());
            if (TuChoi.Contains($"{request.Method} {entity}"))
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound);
            }
            if (request.Method == HttpMethod.Get)
            {
                return new HttpResponseMessage { Content = JsonContent.Create(DuLieu[entity]) };
            }
            if (request.Method == HttpMethod.Post)
            {
                var record = JsonNode.Parse(body);
                record["id"] = ++id;
                return new HttpResponseMessage { Content = JsonContent.Create(record) };
            }
            return new HttpResponseMessage(HttpStatusCode.OK);
        }
    }

    /// <summary>
    /// The start page's services as Program.cs registers them, over GiaApi, with Swal.fire answered.
    /// </summary>
    public abstract class KiemThu : BunitContext
    {
        protected readonly GiaApi api = new GiaApi();
        protected IRenderedComponent<BanHangPage> trang;

        protected KiemThu()
        {
            Services.AddSingleton<IApiService>(new ApiService(new HttpClient(api) { BaseAddress = new Uri("http://localhost:5080/api/") }));
            Services.AddAutoMapper(typeof(Program));
            JSInterop.SetupVoid("Swal.fire", _ => true).SetVoidResult();
        }

        /// <summary>
        /// Opens the start page and waits for its table.
        /// </summary>
        protected void MoTrang()
        {
            trang = Render<BanHangPage>();
            trang.WaitForElement("tbody tr");
        }

        /// <summary>
        /// Clicks the button with that text (the one on row dong when rows repeat it) once it shows.
        /// </summary>
        protected void Bam(string nut, int dong = 0)
        {
            trang.WaitForAssertion(() => trang.FindAll("button").Where(b => b.TextContent.Trim() == nut).ElementAt(dong).Click());
        }

        /// <summary>
        /// The texts of the pop-ups shown so far.
        /// </summary>
        protected List<string> PopUp => JSInterop.Invocations["Swal.fire"]
            .Select(i => (string)i.Arguments[0].GetType().GetProperty("text").GetValue(i.Arguments[0])).ToList();
    }
}

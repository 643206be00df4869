using Admin.Service.IService;
using API.Models.DTO;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Dynamic;
using ComponentBase = Microsoft.AspNetCore.Components.ComponentBase;
namespace Admin.Components.Pages.BanHang
{
    public partial class BanHang : ComponentBase
    {
    }
}

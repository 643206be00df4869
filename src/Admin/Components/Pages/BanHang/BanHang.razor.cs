/*
 * Loads every customer once at start and then switches between dialog states. Add and edit share
 * one dialog and are told apart by isEdit, and the address picker is given only the clicked
 * customer's addresses.
 */
using Admin.Service.IService;
using API.Models;
using API.Models.DTO;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
namespace Admin.Components.Pages.BanHang
{
    /// <summary>
    /// Start page: the customers from the API, the add/edit dialog and the delivery-address
    /// picker.
    /// </summary>
    public partial class BanHang : ComponentBase
    {
        [Inject] private IApiService apiService { get; set; }
        private List<KhachHangDTO> khachHangs = new List<KhachHangDTO>();
        private KhachHangDTO khach = new KhachHangDTO();
        private bool showModal = false;
        private bool isEdit = false;
        private List<DiaChi> diaChis = new List<DiaChi>();
        private bool showAddress = false;
        private DiaChi diaChiGiao;

        protected override async Task OnInitializedAsync()
        {
            await LoadKhachHang();
        }
        private async Task LoadKhachHang()
        {
            khachHangs = await apiService.GetAsync<List<KhachHangDTO>>("KhachHang");
        }
        private void ThemKhachHang()
        {
            // A new DTO makes the dialog open empty instead of showing the customer that was last
            // edited.
            khach = new KhachHangDTO();
            isEdit = false;
            showModal = true;
        }
        private void SuaKhachHang(KhachHangDTO kh)
        {
            // Passes the list item itself, but the dialog copies its fields into its own object,
            // so typing does not change this row.
            khach = kh;
            isEdit = true;
            showModal = true;
        }
        private void DongKhachHang()
        {
            showModal = false;
        }
        private async Task ChonDiaChi(KhachHangDTO kh)
        {
            // Every address is fetched and then filtered here by KhachHangId. A customer with no
            // addresses gets an empty list, and the picker still opens.
            var tatCa = await apiService.GetAsync<List<DiaChi>>("DiaChi");
            diaChis = tatCa.Where(d => d.KhachHangId == kh.Id).ToList();
            showAddress = true;
        }
        private void GiaoDen(DiaChi diaChi)
        {
            // Only records the chosen address. Hiding the picker is left to DongDiaChi.
            diaChiGiao = diaChi;
        }
        private void DongDiaChi()
        {
            showAddress = false;
        }
    }
}

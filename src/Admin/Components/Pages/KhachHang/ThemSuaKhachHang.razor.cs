/*
 * Add/edit dialog for a customer, which is stored as a NguoiDung record plus a KhachHang record
 * that points to it. The parent drives it through showModal, isEdit and khach.
 * OnParametersSetAsync copies khach into currentKhachHang, the working copy that saving reads.
 * SaveKhachHang checks both name parts, then either PUTs both records (edit) or POSTs the
 * NguoiDung and uses its new Id for the KhachHang POST (add). Every outcome is reported with a
 * Swal.fire popup through JS interop. CloseModal resets the working copy and calls OnClose and
 * then OnLoad so the parent can hide the dialog and reload.
 */
using API.Models;
using API.Models.DTO;
using AutoMapper;
using Microsoft.AspNetCore.Components;
using Admin.Service.IService;
using Microsoft.JSInterop;
using System.Text.RegularExpressions; 

namespace Admin.Components.Pages.KhachHang
{
    public partial class ThemSuaKhachHang : ComponentBase
    {
        [Inject] private IMapper _mapper { get; set; }
        [Inject] private IApiService apiService { get; set; }
        [Inject] private IJSRuntime JS { get; set; }
        [Parameter] public EventCallback OnClose { get; set; }
        [Parameter] public EventCallback OnLoad { get; set; }
        [Parameter] public bool showModal { get; set; } = false;
        [Parameter] public bool isEdit { get; set; } = false;
        [Parameter] public KhachHangDTO khach { get; set; } = new KhachHangDTO();

        /// <summary>
        /// The working copy that saving reads; in edit mode it is rebuilt from khach, so the
        /// parent's object is never written to.
        /// </summary>
        private KhachHangDTO currentKhachHang = new KhachHangDTO();
        private async Task CloseModal()
        {
            // Reset before invoking the callbacks, so the next open in add mode starts from an
            // empty form; OnClose goes first, so the parent's re-renders see the dialog hidden and
            // do not load khach back.
            currentKhachHang = new KhachHangDTO();
            await OnClose.InvokeAsync();
            await OnLoad.InvokeAsync();
        }
        private async Task SaveKhachHang()
        {
            try
            {
                // Both Ho and Ten are required; null, empty or blank values stop here, which also
                // keeps null out of the Regex calls below.
                if (string.IsNullOrWhiteSpace(currentKhachHang.Ten) || string.IsNullOrWhiteSpace(currentKhachHang.Ho))
                {
                    // The title starts with "Sửa" in edit mode and "Thêm" in add mode.
                    string thongbao = isEdit ? "Sửa" : "Thêm";
                    await JS.InvokeVoidAsync("Swal.fire", new
                    {
                        icon = "warning",
                        title = $"{thongbao} thất bại!",
                        text = "Chưa nhập thông tin Họ Tên",
                        confirmButtonText = "OK"
                    });
                    return;
                }
                // Kiểm tra ký tự đặc biệt
                if (Regex.IsMatch(currentKhachHang.Ten, @"[\d]|[^\p{L}0-9\s]") || Regex.IsMatch(currentKhachHang.Ho, @"[\d]|[^\p{L}0-9\s]"))
                {
                    string thongbao = isEdit ? "Sửa" : "Thêm";
                    await JS.InvokeVoidAsync("Swal.fire", new
                    {
                        icon = "warning",
                        title = $"{thongbao} thất bại!",
                        text = "Họ hoặc tên chứa ký tự đặc biệt",
                        confirmButtonText = "OK"
                    });
                    return;
                }

                if (isEdit)
                {
                    if(khach != null)
                    {
                        // The user record keeps the NguoiDungId copied from khach, so the PUT
                        // targets the existing user instead of creating one.
                        var currentNguoiDung = new NguoiDung
                        {
                            Id = currentKhachHang.NguoiDungId,
                            Ho = currentKhachHang.Ho,
                            Ten = currentKhachHang.Ten,
                            Sdt = currentKhachHang.Sdt,
                            Gmail = currentKhachHang.Gmail,
                        };
                        // Both PUTs run even if the first one fails, and success is reported only
                        // when both return true.
                        var result =  await apiService.PutAsync<NguoiDung>("NguoiDung", currentNguoiDung);
                        var kq = await apiService.PutAsync<API.Models.KhachHang>("KhachHang", _mapper.Map<API.Models.KhachHang>(currentKhachHang));
                        if(result == true && kq == true)
                        {
                            await JS.InvokeVoidAsync("Swal.fire", new
                            {
                                icon = "success",
                                title = "Thành công",
                                text = "Sửa khách hàng thành công."
                            });
                        }
                        else
                        {
                            await JS.InvokeVoidAsync("Swal.fire", new
                            {
                                icon = "warning",
                                title = "Lỗi!",
                                text = "Có lỗi khi lưu khách hàng."
                            });
                        }
                    }
                    else
                    {
                        await JS.InvokeVoidAsync("Swal.fire", new
                        {
                            icon = "warning",
                            title = "Lỗi hệ thống!",
                            text = "Khách hàng không tồn tại",
                            confirmButtonText = "OK"
                        });
                        await CloseModal();
                        return;
                    }
                }
                else
                {
                    // No Id is set because the new user's Id comes back from the POST and is then
                    // written into currentKhachHang.NguoiDungId.
                    var nguoiDung = new NguoiDung()
                    {
                        Ho = currentKhachHang.Ho,
                        Ten = currentKhachHang.Ten,
                        Sdt = currentKhachHang.Sdt,
                        Gmail = currentKhachHang.Gmail,
                    };
                    var result = await apiService.PostAsync<NguoiDung, NguoiDung>("NguoiDung", nguoiDung);
                    // A refused NguoiDung (null result) posts no KhachHang and reaches the warning
                    // branch below.
                    currentKhachHang.NguoiDungId = result?.Id ?? 0;
                    var kq = result == null ? null : await apiService.PostAsync<API.Models.KhachHang, API.Models.KhachHang>("KhachHang", _mapper.Map<API.Models.KhachHang>(currentKhachHang));

                    // Success needs both POSTs to return an object.
                    if (result != null && kq != null)
                    {
                        await JS.InvokeVoidAsync("Swal.fire", new
                        {
                            icon = "success",
                            title = "Thành công",
                            text = "Thêm khách hàng thành công."
                        });
                    }
                    else
                    {
                        await JS.InvokeVoidAsync("Swal.fire", new
                        {
                            icon = "warning",
                            title = "Lỗi!",
                            text = "Có lỗi khi lưu khách hàng."
                        });
                    }
                }

                // The dialog closes whether or not the save worked; only the popup tells the two
                // cases apart. OnLoad then lets the parent fetch fresh data.
                await CloseModal();
            }
            catch (Exception ex)
            {
                // Any exception from the API calls, the mapping or the interop ends here with a
                // generic warning, and the dialog is closed.
                await JS.InvokeVoidAsync("Swal.fire", new
                {
                    icon = "warning",
                    title = "Lỗi hệ thống!",
                    text = "Lỗi không xác định",
                    confirmButtonText = "OK"
                });
                CloseModal();
            }
        }
        /// <summary>
        /// Runs on every parameter set, so in edit mode the form is reloaded from khach each time
        /// the parent re-renders while the dialog is shown; in add mode the current form is left
        /// as is.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Only edit mode copies from khach, field by field into a new object, because the
            // parent passes its list item itself.
            if (isEdit && showModal)
            {
                currentKhachHang = new KhachHangDTO
                {
                    Id = khach.Id,
                    Ho = khach.Ho,
                    Ten = khach.Ten,
                    Sdt = khach.Sdt,
                    Gmail = khach.Gmail,
                    TrangThai = khach.TrangThai,
                    GhiChu = khach.GhiChu,
                    NguoiDungId = khach.NguoiDungId
                };
            }
        }
    }
}

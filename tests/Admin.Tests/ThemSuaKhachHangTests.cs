/*
 * Tests adding and editing a customer through the page's form, checking the order and JSON of
 * requests sent to GiaApi, the pop-up texts and the name checks. The constructor opens the page
 * over one listed customer, so each request log starts with GET KhachHang.
 */
using API.Models.DTO;
using Bunit;
using Xunit;

namespace Admin.Tests
{
    public class ThemSuaKhachHangTests : KiemThu
    {
        public ThemSuaKhachHangTests()
        {
            // Customer 3 points at NguoiDung 7, and an edit must send both ids back.
            api.DuLieu["KhachHang"] = new List<KhachHangDTO>
            {
                new KhachHangDTO { Id = 3, NguoiDungId = 7, Ho = "Nguyen", Ten = "An", Sdt = "0901", Gmail = "an@shop.vn" }
            };
            MoTrang();
        }

        private void Nhap(string ho, string ten)
        {
            trang.WaitForElement("form");
            // The first two form-control inputs take Ho and Ten; Change raises their change events
            // before the form is submitted.
            trang.FindAll("input.form-control")[0].Change(ho);
            trang.FindAll("input.form-control")[1].Change(ten);
            trang.Find("form").Submit();
        }

        [Fact]
        public void Them_GuiNguoiDungRoiKhachHangVoiIdTraVe()
        {
            Bam("Thêm khách hàng");
            Nhap("Le", "Chi");

            // GiaApi's counter starts at 10, so the NguoiDung POST returns id 11. The KhachHang
            // POST must carry that id, and the list is then loaded again.
            trang.WaitForAssertion(() => Assert.Equal(new[]
            {
                "GET KhachHang",
                "POST NguoiDung {\"id\":0,\"ho\":\"Le\",\"ten\":\"Chi\",\"sdt\":null,\"gmail\":null}",
                "POST KhachHang {\"id\":0,\"nguoiDungId\":11,\"trangThai\":false,\"ghiChu\":null}",
                "GET KhachHang"
            }, api.YeuCau));
            Assert.Equal(new[] { "Thêm khách hàng thành công." }, PopUp);
            // A successful add must also close the modal.
            Assert.Empty(trang.FindAll(".modal"));
        }

        [Theory]
        [InlineData(null, "Sửa khách hàng thành công.")]
        [InlineData("PUT KhachHang", "Có lỗi khi lưu khách hàng.")]
        public void Sua_GuiCaHaiBanGhi(string tuChoi, string thongBao)
        {
            if (tuChoi != null)
            {
                // A refused PUT KhachHang gets a 404, so PutAsync returns false and the error
                // pop-up shows, yet both PUTs are still sent.
                api.TuChoi.Add(tuChoi);
            }
            Bam("Sửa");
            // Ticking the checkbox must turn TrangThai true in the PUT body.
            trang.WaitForElement("input[type=checkbox]").Change(true);
            Nhap("Nguyen", "Anh");

            trang.WaitForAssertion(() => Assert.Equal(new[] { thongBao }, PopUp));
            // Sdt and Gmail are kept from the listed customer, and only Ho and Ten change.
            Assert.Equal("PUT NguoiDung {\"id\":7,\"ho\":\"Nguyen\",\"ten\":\"Anh\",\"sdt\":\"0901\",\"gmail\":\"an@shop.vn\"}", api.YeuCau[1]);
            Assert.Equal("PUT KhachHang {\"id\":3,\"nguoiDungId\":7,\"trangThai\":true,\"ghiChu\":null}", api.YeuCau[2]);
        }

        [Theory]
        [InlineData("Le", " ", "Chưa nhập thông tin Họ Tên")]
        [InlineData("Le", "Chi9", "Họ hoặc tên chứa ký tự đặc biệt")]
        [InlineData("Trần", "Thị Hoa", "Thêm khách hàng thành công.")]
        public void Them_KiemTraHoTen(string ho, string ten, string thongBao)
        {
            Bam("Thêm khách hàng");
            Nhap(ho, ten);

            trang.WaitForAssertion(() => Assert.Equal(new[] { thongBao }, PopUp));
            // Only a name that passes the checks reaches the API, so any request after the first
            // GET means a save happened. Vietnamese letters and inner spaces pass, while a digit
            // or a blank Ten is refused.
            Assert.Equal(thongBao.StartsWith("Thêm"), api.YeuCau.Skip(1).Any());
        }

        [Fact]
        public void Them_ApiTuChoiNguoiDung_BaoLoiVaKhongGuiKhachHang()
        {
            // With NguoiDung refused, PostAsync gives null, so no KhachHang may be posted.
            api.TuChoi.Add("POST NguoiDung");
            Bam("Thêm khách hàng");
            Nhap("Le", "Chi");

            trang.WaitForAssertion(() => Assert.Equal(new[] { "Có lỗi khi lưu khách hàng." }, PopUp));
            Assert.DoesNotContain(api.YeuCau, y => y.StartsWith("POST KhachHang"));
        }

        [Fact]
        public void Them_SauKhiHuySua_FormTrong()
        {
            Bam("Sửa");
            Bam("Hủy");
            trang.WaitForAssertion(() => Assert.Equal(2, api.YeuCau.Count));
            Bam("Thêm khách hàng");

            // Every input must be empty, so no value from the cancelled edit carries over.
            Assert.All(trang.WaitForElements("input.form-control"), o => Assert.Equal("", o.GetAttribute("value") ?? ""));
            Nhap("Le", "Chi");
            // The new customer must be posted with id 0 and the new NguoiDung id 11, not with
            // customer 3's ids.
            trang.WaitForAssertion(() => Assert.Contains(api.YeuCau, y => y.StartsWith("POST KhachHang {\"id\":0,\"nguoiDungId\":11,")));
        }
    }
}

/*
 * Tests the start page's customer table and its address picker against the GiaApi data set in the
 * constructor.
 */
using API.Models;
using API.Models.DTO;
using Bunit;
using Xunit;

namespace Admin.Tests
{
    public class BanHangTests : KiemThu
    {
        public BanHangTests()
        {
            // Two customers, which the page must list in this order.
            api.DuLieu["KhachHang"] = new List<KhachHangDTO>
            {
                new KhachHangDTO { Id = 1, NguoiDungId = 5, Ho = "Nguyen", Ten = "An", Sdt = "0901", Gmail = "an@shop.vn" },
                new KhachHangDTO { Id = 2, NguoiDungId = 6, Ho = "Tran", Ten = "Binh", Sdt = "0902", Gmail = "binh@shop.vn" }
            };
            // Address 2 belongs to KhachHang 3, which is not listed, so customer 1 owns addresses
            // 1 and 3 and customer 2 owns none.
            api.DuLieu["DiaChi"] = new List<DiaChi>
            {
                new DiaChi { Id = 1, KhachHangId = 1, Tinh = "Hà Nội", DiaChiCuThe = "12 Láng Hạ", TrangThai = true },
                new DiaChi { Id = 2, KhachHangId = 3, Tinh = "Huế", DiaChiCuThe = "1 Lê Lợi" },
                new DiaChi { Id = 3, KhachHangId = 1, Tinh = "Đà Nẵng", DiaChiCuThe = "5 Bạch Đằng" }
            };
        }

        [Fact]
        public void TrangDau_LietKeKhachHangTuApi()
        {
            MoTrang();

            var dong = trang.FindAll("tbody tr").Select(tr => string.Join("|", tr.QuerySelectorAll("td").Take(3).Select(td => td.TextContent))).ToList();
            Assert.Equal(new[] { "Nguyen An|0901|an@shop.vn", "Tran Binh|0902|binh@shop.vn" }, dong);
        }

        [Fact]
        public void ChonDiaChi_ChonCaiThuHai_HienTrenTrangVaDongHop()
        {
            MoTrang();
            Bam("Chọn địa chỉ");

            var diaChi = trang.WaitForElements(".address-select-item");
            Assert.Equal(2, diaChi.Count);
            // The first item carries the default mark, because address 1 has TrangThai true; the
            // second item is address 3.
            Assert.Contains("Mặc định", diaChi[0].TextContent);
            Assert.Contains("📍", diaChi[1].TextContent);
            diaChi[1].Click();

            Assert.Equal("Giao đến: 5 Bạch Đằng, Đà Nẵng", trang.Find(".dia-chi-giao").TextContent);
            // Picking an address must also close the picker box.
            Assert.Empty(trang.FindAll(".address-select-box"));
        }

        [Fact]
        public void ChonDiaChi_KhachChuaCoDiaChi_BaoTrong()
        {
            MoTrang();
            // Row index 1 is the second customer, who owns no DiaChi.
            Bam("Chọn địa chỉ", 1);

            Assert.Contains("Khách hàng chưa có địa chỉ", trang.WaitForElement(".address-select-list").TextContent);
            Bam("Đóng");
            // Closing with Đóng must remove the box.
            Assert.Empty(trang.FindAll(".address-select-box"));
        }
    }
}

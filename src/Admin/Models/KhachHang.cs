/*
 * Customer record whose NguoiDungId links it to the NguoiDung that holds its name and contact
 * details.
 */
namespace API.Models
{
    public class KhachHang
    {
        public int Id { get; set; }
        public int NguoiDungId { get; set; }
        public bool TrangThai { get; set; }
        public string GhiChu { get; set; }
    }
}

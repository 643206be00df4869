/*
 * Person record with name, phone and e-mail; a KhachHang refers to it through NguoiDungId.
 */
namespace API.Models
{
    public class NguoiDung
    {
        public int Id { get; set; }
        public string Ho { get; set; }
        public string Ten { get; set; }
        public string Sdt { get; set; }
        public string Gmail { get; set; }
    }
}

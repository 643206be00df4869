namespace API.Models.DTO
{
    /// <summary>
    /// A KhachHang together with its NguoiDung's name, phone and e-mail.
    /// </summary>
    public class KhachHangDTO
    {
        public int Id { get; set; }
        public int NguoiDungId { get; set; }
        public string Ho { get; set; }
        public string Ten { get; set; }
        public string Sdt { get; set; }
        public string Gmail { get; set; }
        public bool TrangThai { get; set; }
        public string GhiChu { get; set; }
    }
}

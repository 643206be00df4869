namespace API.Models
{
    public class DiaChi
    {
        public int Id { get; set; }
        public int KhachHangId { get; set; }
        public string Tinh { get; set; }
        public string DiaChiCuThe { get; set; }
        /// <summary>
        /// True for the customer's default address.
        /// </summary>
        public bool TrangThai { get; set; }
    }
}

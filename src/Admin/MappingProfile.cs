/*
 * Lets AutoMapper turn a KhachHangDTO into a KhachHang by matching property names.
 */
using API.Models;
using API.Models.DTO;
using AutoMapper;

namespace Admin
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<KhachHangDTO, KhachHang>();
        }
    }
}

/*
 * Popup that shows the addresses it is given and reports the user's choice to its parent. Picking
 * an address raises OnAddressSelected and then OnClose, while Close raises only OnClose.
 */
using Microsoft.AspNetCore.Components;
using API.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Admin.Components.Pages.BanHang
{
    public partial class AddressSelect : ComponentBase
    {
        [Parameter]
        public bool Visible { get; set; }
        [Parameter]
        public List<DiaChi> Addresses { get; set; } = new List<DiaChi>();

        [Parameter]
        public EventCallback<DiaChi> OnAddressSelected { get; set; }

        [Parameter]
        public EventCallback OnClose { get; set; }

        /// <summary>
        /// The parent receives the chosen address before it is told to close, so it can store the
        /// address first.
        /// </summary>
        private async Task SelectAddress(DiaChi diaChi)
        {
            await OnAddressSelected.InvokeAsync(diaChi);
            await OnClose.InvokeAsync();
        }

        private async Task Close()
        {
            await OnClose.InvokeAsync();
        }
    }
}

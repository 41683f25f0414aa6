/*
 * Game service sign-in state, player name and sign-in controls, plus asynchronous load, save and
 * clear of a byte-array payload.
 */
using System.Threading.Tasks;

namespace Salad {
    public interface IGameServices {
        GameServicesState CurrentState { get; }
        string PlayerName { get; }
        void SignIn();
        void SignOut();
        void RevokeAccess();

        Task<byte[]> LoadAsync();
        Task SaveAsync(byte[] data);
        Task ClearAsync();
    }
}

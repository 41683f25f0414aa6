/*
 * Holds the player's coin and shuffle balances for saving and raises an event each time either
 * property is assigned. IsReference keeps a single instance when several saved objects point to
 * the same player.
 */
using System.Runtime.Serialization;

namespace Salad
{
    [DataContract(IsReference = true)]
    public class PlayerInfo
    {
        /// <summary>
        /// InitialCoins is the starting balance for a new player. A deserialized object keeps the saved
        /// value instead, since DataContract skips field initializers.
        /// </summary>
        [DataMember]
        private int coins = AppConstants.Currency.InitialCoins;

        [DataMember]
        private int shuffles = AppConstants.Currency.InitialShuffles;

        public delegate void HandlerCoinsChanged(int newCoins, int oldCoins);
        /// <summary>
        /// Events are not data members, so their subscribers are not saved and have to subscribe
        /// again after loading.
        /// </summary>
        public event HandlerCoinsChanged OnCoinsChanged;

        public delegate void HandlerShufflesChanged(int newShuffles, int oldShuffles);
        public event HandlerShufflesChanged OnShufflesChanged;

        public int Coins
        {
            get
            {
                return coins;
            }
            set
            {
                // Handlers run before the field is stored, so reading Coins inside a handler still
                // returns the old amount; the event fires even when the new value equals the old
                // one.
                if (OnCoinsChanged != null)
                    OnCoinsChanged(value, coins);
                coins = value;
            }
        }

        public int Shuffles
        {
            get
            {
                return shuffles;
            }
            set
            {
                if (OnShufflesChanged != null)
                    OnShufflesChanged(value, shuffles);
                shuffles = value;
            }
        }
    }
}

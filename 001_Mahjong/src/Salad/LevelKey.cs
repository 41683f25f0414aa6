/*
 * Identifies a level by difficulty and index so it can be saved as a data contract and used as a
 * dictionary or set key, since Equals and GetHashCode compare the same two values. ToString gives
 * the difficulty name, an underscore and the index.
 */
using System.Runtime.Serialization;
using Mahjong.GameModel;

namespace Salad
{
    [DataContract()]
    public class LevelKey
    {
        [DataMember]
        public LevelDifficulty difficulty { get; private set; }

        [DataMember]
        public int levelIndex { get; private set; }

        public LevelKey(LevelDifficulty difficulty, int levelIndex)
        {
            this.difficulty = difficulty;
            this.levelIndex = levelIndex;
        }

        public override string ToString()
        {
            return difficulty.ToString() + "_" + levelIndex;
        }

        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            // Only an exact LevelKey can match; an instance of a subclass always compares unequal.
            if (o.GetType() != typeof(LevelKey))
                return false;

            LevelKey lk = (LevelKey)o;
            return this.difficulty == lk.difficulty && this.levelIndex == lk.levelIndex;
        }

        public override int GetHashCode()
        {
            // Equal keys build the same string, so they always produce the same hash.
            return (difficulty.ToString() + levelIndex).GetHashCode();
        }
    }
}

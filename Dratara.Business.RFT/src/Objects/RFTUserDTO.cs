using System.Collections.Generic;
using Dratara.Infrastructure.Utils.Extensions;

namespace Dratara.Business.RFT.Objects
{
    /// <summary>
    /// User dto for communicating with controller
    /// </summary>
    public class RFTUserDTO
    {
        /// <summary>
        /// User ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// User name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Card code
        /// </summary>
        public string CardCode { get; set; }

        /// <summary>
        /// Collection of fingerprints
        /// </summary>
        public IList<byte[]> Patterns { get; set; }

        /// <summary>
        /// Patterns count
        /// </summary>
        public int PatternsCount { get; set; }

        /// <summary>
        /// Has valid card code
        /// </summary>
        /// <returns></returns>
        public bool HasValidCardCode()
        {
            // A card code of "0" counts as no card, the same as null or empty; any other text
            // passes without checking that it is numeric.
            return !CardCode.IsNullOrEmpty() && !"0".Equals(CardCode);
        }
    }
}

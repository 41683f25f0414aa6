/*
 * Chooses which AdProvider to use next, given the list and the current one.
 */
using System.Collections.Generic;

namespace Salad.Advertising {
    public interface IProviderSelector {
        AdProvider SelectNext(List<AdProvider> providers, AdProvider current);
    }
}

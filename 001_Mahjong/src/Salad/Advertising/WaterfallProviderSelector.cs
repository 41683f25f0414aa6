using System.Collections.Generic;

namespace Salad.Advertising
{
	/// <summary>
	/// Tries a zone's providers in the order they were registered: the next one after the current,
	/// the first when there is no current, and none after the last.
	/// </summary>
	public class WaterfallProviderSelector : IProviderSelector
	{
		public AdProvider SelectNext(List<AdProvider> providers, AdProvider current)
		{
			int next = current == null ? 0 : providers.IndexOf(current) + 1;
			return next < providers.Count ? providers[next] : null;
		}
	}
}

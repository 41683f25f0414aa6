using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Serialization;

namespace Salad
{
	/// <summary>
	/// JSON.NET writes a Stack from the top down and builds it again by pushing in that order, which
	/// reverses it; with this resolver a Stack read back keeps its order.
	/// </summary>
	public class GameDataContractResolver : DefaultContractResolver
	{
		public static readonly GameDataContractResolver Instance = new GameDataContractResolver();

		protected override JsonArrayContract CreateArrayContract(Type objectType)
		{
			var contract = base.CreateArrayContract(objectType);
			if (objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Stack<>))
			{
				contract.HasParameterizedCreator = true;
				contract.OverrideCreator = args =>
				{
					ArrayList.Adapter((IList)args[0]).Reverse();
					return Activator.CreateInstance(objectType, args[0]);
				};
			}
			return contract;
		}
	}
}

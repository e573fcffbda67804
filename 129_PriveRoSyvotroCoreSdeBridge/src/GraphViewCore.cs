/*
 * Declares graph parameters (points, label, units, maximum value) and a Dispose that only
 * suppresses finalization.
 */
using System;
using System.Collections;



namespace PriveRo.Syvotro.Core.SdeBridge
{
	public class GraphViewCore
	{

		public class GraphParams
		{
			public ArrayList Points;
			public string Label;
			public string Units;

			public	float maxValue;


		};

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

	};
}

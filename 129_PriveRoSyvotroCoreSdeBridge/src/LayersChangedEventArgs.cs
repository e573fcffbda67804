/*
 * Event data carrying the ids of affected layers, raised by ACSdeNet; the array is stored and
 * returned as given.
 */
using System;

using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
	public delegate void LayersChangedEventHandler(object sender, LayersChangedEventArgs e);

	public class LayersChangedEventArgs : EventArgs
	{
		int[] layers;
		public LayersChangedEventArgs(int[] layers)
		{
			this.layers = layers;
		}

		public int[] Layers
		{
			get
			{
				return this.layers;
			}
		}

	}
}

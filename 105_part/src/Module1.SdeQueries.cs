/*
 * Resolves a layer handle to a feature layer before forwarding map, field and extent queries to
 * it, and releases the objects a Query holds under numeric keys. The layer entry points share one
 * resolution step. A layer whose hme kind is int.MinValue is replaced by gfa's result, one whose
 * kind is 268435456 is replaced by hyd's result, and any other kind is used as given. The resolved
 * layer must then pass a kind check before the call is forwarded. The query handlers read a count
 * with kpn and each element with kpo under one key, dispose every element, then call kpi with a
 * second key. The remaining helpers store, read, take or delete a single pointer kept in the first
 * 8 bytes of a holder struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifj(ACSde* e, ACLayer* layer, int map, ushort @field, double* progress, bool* terminate)
	{
		// Starting from the input pointer means layers of any kind other than the two special ones
		// reach the final check unchanged.
		ACLayer* ptr = layer;
		if (layer != null)
		{
			int layerKind = hme(layer);
			// The int.MinValue kind goes to the else branch, where the layer is reinterpreted as a
			// BoreholeLayer and swapped for gfa's result. The 268435456 kind is reinterpreted as a
			// MineLayer and swapped for hyd's result.
			if (layerKind != int.MinValue)
			{
				if (layerKind == 268435456)
				{
					ptr = hyd((MineLayer*)layer);
				}
			}
			else
			{
				ptr = (ACLayer*)gfa((BoreholeLayer*)layer);
			}
			// The check runs on the resolved layer, not on the input. Because of short-circuiting,
			// hfu is reached only for a non-null layer whose kind passes kdg. A null resolution, a
			// rejected kind or a false result from hfu all give false. The e argument is never
			// read.
			if (ptr != null && kdg(hme(ptr)) && hfu((ACFeatureLayer*)ptr, map, @field, progress, terminate))
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifk(ACSde* e, ACLayer* layer, int map, int jagge, double* scaleStart, double* scaleEnd, int* nativeArcID)
	{
		// Uses the same three-way resolution as ifj; only the final check and the forwarded call
		// differ.
		ACLayer* ptr = layer;
		if (layer != null)
		{
			int layerKind = hme(layer);
			if (layerKind != int.MinValue)
			{
				if (layerKind == 268435456)
				{
					ptr = hyd((MineLayer*)layer);
				}
			}
			else
			{
				ptr = (ACLayer*)gfa((BoreholeLayer*)layer);
			}
			// Requires the exact kind 67108864 rather than the kdg test, so layers that kdg
			// accepts but have another kind return false without calling hfy. The scale and arc
			// pointers go to hfy unchanged.
			if (ptr != null && hme(ptr) == 67108864 && hfy((ACFeatureLayer*)ptr, map, jagge, scaleStart, scaleEnd, nativeArcID))
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifl(ACSde* e, ACLayer* layer, int map, ushort @field, double* progress, bool* terminate)
	{
		ACLayer* ptr = layer;
		if (layer != null)
		{
			int layerKind = hme(layer);
			if (layerKind != int.MinValue)
			{
				if (layerKind == 268435456)
				{
					ptr = hyd((MineLayer*)layer);
				}
			}
			else
			{
				ptr = (ACLayer*)gfa((BoreholeLayer*)layer);
			}
			// Identical to ifj except that the forwarded call is hfv.
			if (ptr != null && kdg(hme(ptr)) && hfv((ACFeatureLayer*)ptr, map, @field, progress, terminate))
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifm(ACSde* e, ACLayer* layer, int map, ushort fieldKey, ushort fieldValue, ACLayer* sourceLayer, int sourceMap, ushort sourceFieldKey, ParserExpression* sourceParser, [MarshalAs(UnmanagedType.U1)] bool fieldOnlySemantic, double* progress, bool* terminate)
	{
		// Both layers go through iet instead of the inline kind switch. Both must resolve to
		// non-null layers whose kinds pass kdg before hfw is called, so a failure on either side
		// returns false.
		layer = iet(layer);
		sourceLayer = iet(sourceLayer);
		if (layer != null && sourceLayer != null && kdg(hme(layer)) && kdg(hme(sourceLayer)) && hfw((ACFeatureLayer*)layer, map, fieldKey, fieldValue, (ACFeatureLayer*)sourceLayer, sourceMap, sourceFieldKey, sourceParser, fieldOnlySemantic, progress, terminate))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifn(ACSde* e, SemanticArrayHeader* arrayHeader, ACLayer* layer, int map, ushort @field, [MarshalAs(UnmanagedType.U1)] bool fieldOnlySemantic, ulong idObject, int subTable, uint idSubObject, sbyte* caption)
	{
		// The input layer is replaced by iek's resolution using caption. A null result returns
		// false without calling hpy.
		layer = iek(layer, caption);
		if (layer != null && hpy(layer, arrayHeader, map, @field, fieldOnlySemantic, idObject, subTable, idSubObject))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifo(ACSde* e, ACLayer* layer, int map, int subTable, uint @field, int type, sbyte* caption)
	{
		layer = iek(layer, caption);
		// Forwards to kpz on the hnq object of the resolved layer, with map cast to uint. ifp
		// below differs only in calling kpy.
		if (layer != null && kpz(hnq(layer), (uint)map, subTable, @field, type))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ifp(ACSde* e, ACLayer* layer, int map, int subTable, uint @field, int type, sbyte* caption)
	{
		layer = iek(layer, caption);
		// Same resolution as ifo, but the result comes from kpy.
		if (layer != null && kpy(hnq(layer), (uint)map, subTable, @field, type))
		{
			return true;
		}
		return false;
	}

	internal unsafe static double ifq(ACSde* e, ACLayer* layer, int map, int subTable, uint @field, int type, sbyte* caption)
	{
		layer = iek(layer, caption);
		if (layer != null)
		{
			// An unresolved layer yields 0.0, so a caller cannot tell that case apart from a
			// genuine 0.0 returned by kpx.
			return kpx(hnq(layer), (uint)map, subTable, @field, type);
		}
		return 0.0;
	}

	internal unsafe static ACObjectCollection* ift(ACSde* e, ACLayer* layer, ATBox* extent)
	{
		ACLayer* ptr = layer;
		if (layer != null)
		{
			int layerKind = hme(layer);
			if (layerKind != int.MinValue)
			{
				if (layerKind == 268435456)
				{
					ptr = hyd((MineLayer*)layer);
				}
			}
			else
			{
				ptr = (ACLayer*)gfa((BoreholeLayer*)layer);
			}
			// Returns null when the layer is null, resolves to null or fails kdg; otherwise
			// returns the collection hfz builds for the given extent.
			if (ptr != null && kdg(hme(ptr)))
			{
				return hfz((ACFeatureLayer*)ptr, extent);
			}
		}
		return null;
	}

	internal unsafe static ulong ify(ACSde* e, Query* query)
	{
		// The first element under key 3604488 is read as a ulong only when kpp reports the key as
		// present. For example, a query without that key returns 0 and nothing is dereferenced.
		if (kpp(query, 3604488))
		{
			return *(ulong*)kpo(query, 3604488, 0);
		}
		return 0uL;
	}

	[SpecialName]
	internal unsafe static std.nq* igb(std.nq* e, std.nq* n)
	{
		// Delegates to ile with both arguments viewed as std.nl and returns e, so calls can be
		// chained.
		ile((std.nl*)e, (std.nl*)n);
		return e;
	}

	internal unsafe static void igg(ACSde* e, Query* query)
	{
		kpi(query, 0, 0L, 0u);
	}

	internal unsafe static void igk(ACSde* e, Query* query)
	{
		// The do/while sits behind the 0 < count guard, so a count of zero or below skips the loop
		// and only the kpi call runs.
		int count = kpn(query, 268439556);
		int index = 0;
		if (0 < count)
		{
			do
			{
				ACLayer* ptr = (ACLayer*)kpo(query, 268439556, index);
				// Only non-null layers whose hmf value is negative are passed to hrc; all other
				// entries are left alone.
				if (ptr != null && hmf(ptr) < 0)
				{
					hrc(ptr);
				}
				index++;
			}
			while (index < count);
		}
		// The kpi call with key 4784128 comes after the loop, so every element is visited before
		// it runs.
		kpi(query, 4784128, 0L, 0u);
	}

	internal unsafe static void igl(ACSde* e, Query* query)
	{
		int count = kpn(query, 285216772);
		int index = 0;
		if (0 < count)
		{
			do
			{
				ACLayer* ptr = (ACLayer*)kpo(query, 285216772, index);
				// hrc runs when hnd is true or hmf is negative. When hnd is true, short-circuiting
				// skips the hmf call.
				if (ptr != null && (hnd(ptr) || hmf(ptr) < 0))
				{
					hrc(ptr);
				}
				index++;
			}
			while (index < count);
		}
		kpi(query, 1441792, 0L, 0u);
	}

	internal unsafe static void igs(ACSde* e, Query* query)
	{
		int count = kpn(query, 503320580);
		int index = 0;
		if (0 < count)
		{
			do
			{
				// Unlike the layer loops, each element is handed to kpa with no null check.
				kpa((BaseObject*)kpo(query, 503320580, index));
				index++;
			}
			while (index < count);
		}
		kpi(query, 2883584, 0L, 0u);
	}

	internal unsafe static void igx(ACSde* e, Query* query)
	{
		int count = kpn(query, 1207963652);
		int index = 0;
		if (0 < count)
		{
			do
			{
				ACObjectCollection* ptr = (ACObjectCollection*)kpo(query, 1207963652, index);
				if (ptr != null)
				{
					// A non-null collection is passed to kos and then its storage is deleted; null
					// entries are skipped.
					kos(ptr);
					delete((void*)ptr);
				}
				index++;
			}
			while (index < count);
		}
		kpi(query, 3014656, 0L, 0u);
	}

	internal unsafe static void* igy(ACObjectCollection* e, uint n)
	{
		// kos always runs, but storage is deleted only when bit 0 of n is set. For example, n = 1
		// deletes, while n = 0 or n = 2 only calls kos.
		kos(e);
		if ((n & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static void ihn(ACSde* e, Query* query)
	{
	}

	internal unsafe static void iho(ACSde* e, Query* query)
	{
	}

	internal unsafe static void ihx(ACSde* e, Query* query)
	{
		int count = kpn(query, -805302268);
		int index = 0;
		if (0 < count)
		{
			do
			{
				// Each element stored under key -805302268 is released with free before the kpi
				// call with key 2621440.
				free(kpo(query, -805302268, index));
				index++;
			}
			while (index < count);
		}
		kpi(query, 2621440, 0L, 0u);
	}

	internal unsafe static void iid(ACSde* e, Query* query)
	{
		int count = kpn(query, 754978820);
		int index = 0;
		if (0 < count)
		{
			do
			{
				// Each collection is passed to kot with no null check, and no delete follows.
				kot((ACObjectCollection*)kpo(query, 754978820, index));
				index++;
			}
			while (index < count);
		}
		kpi(query, 2949120, 0L, 0u);
	}

	internal unsafe static void iii(ACSde* e, Query* query)
	{
		int count = kpn(query, 805310468);
		int index = 0;
		if (0 < count)
		{
			do
			{
				// Each InfoLayerList stored under key 805310468 is passed to hqy.
				hqy((InfoLayerList*)kpo(query, 805310468, index));
				index++;
			}
			while (index < count);
		}
		kpi(query, 3211264, 0L, 0u);
	}

	internal unsafe static void iim(ACSde* e, Query* query)
	{
		// Runs two passes over two keys: GeoCoorSys objects get kmv and delete, then PrjCoorSys
		// objects get kmx and delete. A single kpi call with key 4259840 follows both passes.
		int geoCount = kpn(query, 469766148);
		int geoIndex = 0;
		if (0 < geoCount)
		{
			do
			{
				GeoCoorSys* geoCoorSys = (GeoCoorSys*)kpo(query, 469766148, geoIndex);
				if (geoCoorSys != null)
				{
					kmv(geoCoorSys);
					delete((void*)geoCoorSys);
				}
				geoIndex++;
			}
			while (geoIndex < geoCount);
		}
		int prjCount = kpn(query, 486543364);
		int prjIndex = 0;
		if (0 < prjCount)
		{
			do
			{
				PrjCoorSys* prjCoorSys = (PrjCoorSys*)kpo(query, 486543364, prjIndex);
				if (prjCoorSys != null)
				{
					kmx(prjCoorSys);
					delete((void*)prjCoorSys);
				}
				prjIndex++;
			}
			while (prjIndex < prjCount);
		}
		kpi(query, 4259840, 0L, 0u);
	}

	internal unsafe static void* iin(GeoCoorSys* e, uint n)
	{
		// Same bit-0 rule as igy: kmv always runs, and delete runs only when n is odd.
		kmv(e);
		if ((n & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static void* iio(PrjCoorSys* e, uint n)
	{
		// Same pattern for PrjCoorSys, with kmx before the optional delete.
		kmx(e);
		if ((n & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static void iiw(ACSde* e, Query* query)
	{
		// Acts only when key 251658244 holds exactly one value. That value is read as an int layer
		// id and looked up with iek. With zero or several values, or when the id does not resolve,
		// the query is not written to.
		if (kpn(query, 251658244) == 1)
		{
			int layerId = *(int*)kpo(query, 251658244, 0);
			ACLayer* ptr = iek(e, layerId);
			if (ptr != null)
			{
				// Stores hno's result for the layer under key 838864900.
				kpi(query, 838864900, (void*)hno(ptr), 0u);
			}
		}
	}

	internal unsafe static void iix(ACSde* e, Query* query)
	{
		if (kpn(query, 251658244) == 1)
		{
			int layerId = *(int*)kpo(query, 251658244, 0);
			ACLayer* ptr = iek(e, layerId);
			if (ptr != null)
			{
				// Same single-id lookup as iiw, storing hnp's result under key 855642116.
				kpi(query, 855642116, (void*)hnp(ptr), 0u);
			}
		}
	}

	internal unsafe static void iiy(ACSde* e, Query* query)
	{
		if (kpn(query, 251658244) == 1)
		{
			int layerId = *(int*)kpo(query, 251658244, 0);
			ACLayer* ptr = iek(e, layerId);
			if (ptr != null)
			{
				// Same lookup, storing hnq's result under key 1442844676.
				kpi(query, 1442844676, (void*)hnq(ptr), 0u);
			}
		}
	}

	internal unsafe static void iiz(ACSde* e, Query* query)
	{
		if (kpn(query, 251658244) == 1)
		{
			int layerId = *(int*)kpo(query, 251658244, 0);
			ACLayer* ptr = iek(e, layerId);
			if (ptr != null)
			{
				// Same lookup, storing hnt's result under key 1610616836.
				kpi(query, 1610616836, (void*)hnt(ptr), 0u);
			}
		}
	}

	internal unsafe static void ijn(ACSde* e, Query* query)
	{
		if (kpn(query, 251658244) == 1)
		{
			int layerId = *(int*)kpo(query, 251658244, 0);
			ACLayer* ptr = iek(e, layerId);
			// Besides resolving, the layer is skipped when khj accepts its hmd value, so hma is
			// stored under key 1023414276 only when khj returns false.
			if (ptr != null && !khj(hmd(ptr)))
			{
				kpi(query, 1023414276, (void*)hma(ptr), 0u);
			}
		}
	}

	internal unsafe static void ikk(void* pointer)
	{
		free(pointer);
	}

	internal unsafe static void* ikm(LayerLocker* e, uint n)
	{
		// hvh always runs on the locker; its storage is deleted only when bit 0 of n is set.
		hvh(e);
		if ((n & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	/// <summary>
	/// Writes the pointer into the first 8 bytes of the holder. imo, imp and imq below read it back
	/// without changing it.
	/// </summary>
	internal unsafe static std.og* imm(std.og* e, std.np* _Ptr)
	{
		*(long*)e = (long)_Ptr;
		return e;
	}

	internal unsafe static std.np* imo(std.og* e)
	{
		return (std.np*)(*(long*)e);
	}

	internal unsafe static std.np* imp(std.og* e)
	{
		return (std.np*)(*(long*)e);
	}

	internal unsafe static std.np* imq(std.og* e)
	{
		return (std.np*)(*(long*)e);
	}

	internal unsafe static std.np* imr(std.og* e)
	{
		// Reads the held pointer and then zeroes the slot, so the holder no longer refers to the
		// object and the caller receives it.
		std.np* result = (std.np*)(*(long*)e);
		*(long*)e = 0L;
		return result;
	}

	internal unsafe static std.oh* ims(std.oh* e, ACStyleList* _Ptr)
	{
		*(long*)e = (long)_Ptr;
		return e;
	}

	internal unsafe static ACStyleList* imu(std.oh* e)
	{
		return (ACStyleList*)(*(long*)e);
	}

	internal unsafe static ACStyleList* imv(std.oh* e)
	{
		ACStyleList* result = (ACStyleList*)(*(long*)e);
		*(long*)e = 0L;
		return result;
	}

	internal unsafe static std.oi* ina(std.oi* e, GeoCoorSys* _Ptr)
	{
		*(long*)e = (long)_Ptr;
		return e;
	}

	internal unsafe static void inb(std.oi* e)
	{
		// A non-null held GeoCoorSys is passed to kmv and deleted. The slot itself is not cleared.
		GeoCoorSys* ptr = (GeoCoorSys*)(*(long*)e);
		if (ptr != null)
		{
			kmv(ptr);
			delete((void*)ptr);
		}
	}

	internal unsafe static GeoCoorSys* inc(std.oi* e)
	{
		return (GeoCoorSys*)(*(long*)e);
	}

	internal unsafe static GeoCoorSys* ind(std.oi* e)
	{
		GeoCoorSys* result = (GeoCoorSys*)(*(long*)e);
		*(long*)e = 0L;
		return result;
	}

	internal unsafe static std.oj* ine(std.oj* e, PrjCoorSys* _Ptr)
	{
		*(long*)e = (long)_Ptr;
		return e;
	}

	internal unsafe static void inf(std.oj* e)
	{
		// Same release as inb, for a held PrjCoorSys using kmx.
		PrjCoorSys* ptr = (PrjCoorSys*)(*(long*)e);
		if (ptr != null)
		{
			kmx(ptr);
			delete((void*)ptr);
		}
	}

	internal unsafe static PrjCoorSys* ing(std.oj* e)
	{
		return (PrjCoorSys*)(*(long*)e);
	}

	internal unsafe static PrjCoorSys* inh(std.oj* e)
	{
		PrjCoorSys* result = (PrjCoorSys*)(*(long*)e);
		*(long*)e = 0L;
		return result;
	}

	internal unsafe static std.ok* ino(std.ok* e, LayerLocker* _Ptr)
	{
		*(long*)e = (long)_Ptr;
		return e;
	}

	internal unsafe static void inp(std.ok* e)
	{
		// A non-null held LayerLocker is passed to hvh and then deleted.
		LayerLocker* ptr = (LayerLocker*)(*(long*)e);
		if (ptr != null)
		{
			hvh(ptr);
			delete((void*)ptr);
		}
	}

	internal unsafe static void inr(std.ou* e)
	{
		// This and the following one-line helpers delete whatever pointer is stored in the
		// holder's first 8 bytes.
		delete((void*)(*(long*)e));
	}

	internal unsafe static void inv(std.pd* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void inx(std.pe* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void iny(std.pj* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void inz(std.pn* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void iob(std.pr* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void ioc(std.pv* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void iod(std.pw* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void ioe(std.px* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void iof(std.py* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void iog(std.fm* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void ioh(std.pz* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void ioi(std.qa* e)
	{
		delete((void*)(*(long*)e));
	}

	[SpecialName]
	internal unsafe static std.ol* ioj(std.ol* e, std.ol* n)
	{
		return e;
	}

	internal unsafe static std.ou* iop(std.ou* e, std.oq* _Al)
	{
		// Allocates an 8-byte block and stores e's address in it, then writes the block's address
		// into e, so the two refer to each other. flag becomes true only after the try body
		// finishes, so the finally block deletes the block only when that body did not complete.
		// If @new returns null, e's slot receives null.
		void* ptr = @new(8uL);
		std._Aux_cont* auxContainer;
		std._Aux_cont* pointer = (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)e;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)pointer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal unsafe static void ioq(std.qc* e)
	{
		delete((void*)(*(long*)e));
	}

	[SpecialName]
	internal unsafe static std.oq* ior(std.oq* e, std.oq* n)
	{
		return e;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool iow(std.am* e, int* _Left, int* _Right)
	{
		// A strict less-than, so equal values give false: 3 and 3 give false, 2 and 3 give true.
		// The e argument is not read.
		return *_Left < *_Right;
	}

	internal unsafe static std.pg* iox(std.pg* e)
	{
		return e;
	}

	[SpecialName]
	internal unsafe static std.pg* iox(std.pg* e, std.pg* n)
	{
		return e;
	}

	internal unsafe static std.pk* ioz(std.pk* e)
	{
		return e;
	}

	[SpecialName]
	internal unsafe static std.pk* ioz(std.pk* e, std.pk* n)
	{
		return e;
	}

	internal unsafe static std.qe* ipc(std.qe* e)
	{
		return e;
	}

	internal unsafe static std.qi* iph(std.qi* e)
	{
		return e;
	}

	internal unsafe static std.ov* ipk(std.nl* e, std.ov* n)
	{
		return n;
	}

	internal unsafe static std.co* ipl(std.nl* e, std.co* n)
	{
		return n;
	}

	internal unsafe static void ipw(std.qq* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.ov* ipx(std.ov* e)
	{
		return e;
	}

	[SpecialName]
	internal unsafe static std.ov* ipx(std.ov* e, std.ov* n)
	{
		return e;
	}

	internal unsafe static std.nv* iqf(std.nv* e, long _Off)
	{
		// Advances through iug by _Off and returns the same pointer, so the call can be chained.
		iug((std.ad*)e, _Off);
		return e;
	}

	internal unsafe static std.qz* iqj(std.dd* e, std.qz* n, ulong* _Keyval)
	{
		// Returns n rather than e, after iup has been called with the key.
		iup(e, n, _Keyval);
		return n;
	}

	internal unsafe static ulong* iqm(ulong* _Val)
	{
		return _Val;
	}

	internal unsafe static std.pj* iqq(std.pj* e, std.pg* _Al)
	{
		// Uses the same allocate-and-link sequence as iop, here for a std.pj holder.
		void* ptr = @new(8uL);
		std._Aux_cont* auxContainer;
		std._Aux_cont* pointer = (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)e;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)pointer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal unsafe static void iqr(std.ra* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.pn* iqv(std.pn* e, std.pk* _Al)
	{
		void* ptr = @new(8uL);
		std._Aux_cont* auxContainer;
		std._Aux_cont* pointer = (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)e;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)pointer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal unsafe static void iqw(std.rb* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.dd.iterator* iqz(std.dd.iterator* e)
	{
		// Calls iyd through the const_iterator view of the same memory and returns the original
		// pointer.
		iyd((std.dd.const_iterator*)e);
		return e;
	}

	internal unsafe static std.nl.iterator* imf(std.nl.iterator* e)
	{
		iyg((std.nl.const_iterator*)e);
		return e;
	}

	internal unsafe static std.nk.iterator* imj(std.nk.iterator* e)
	{
		iyj((std.nk.const_iterator*)e);
		return e;
	}

	internal unsafe static ACStyleList* irp(std.oh* e)
	{
		return (ACStyleList*)(*(long*)e);
	}

	internal unsafe static std.pr* irs(std.pr* e, std.po* _Al)
	{
		void* ptr = @new(8uL);
		std._Aux_cont* auxContainer;
		std._Aux_cont* pointer = (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)e;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)pointer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal unsafe static void irt(std.rc* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.po* iru(std.po* e)
	{
		return e;
	}

	[SpecialName]
	internal unsafe static std.po* iru(std.po* e, std.po* n)
	{
		return e;
	}

	internal unsafe static GeoCoorSys* irv(std.oi* e)
	{
		return (GeoCoorSys*)(*(long*)e);
	}

	internal unsafe static PrjCoorSys* irw(std.oj* e)
	{
		return (PrjCoorSys*)(*(long*)e);
	}

	internal unsafe static std.pv* isf(std.pv* e, std.ps* _Al)
	{
		void* ptr = @new(8uL);
		std._Aux_cont* auxContainer;
		std._Aux_cont* pointer = (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)e;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)pointer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal unsafe static void isg(std.re* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.ps* ish(std.ps* e)
	{
		return e;
	}

	[SpecialName]
	internal unsafe static std.ps* ish(std.ps* e, std.ps* n)
	{
		return e;
	}

	internal unsafe static void isj(std.rf* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.rg* isk(std.rg* e)
	{
		*(long*)e = 0L;
		return e;
	}

	[SpecialName]
	internal unsafe static std.oa* ipy(std.oa* e, std.oa* n)
	{
		itx((std.nk*)e, (std.nk*)n);
		return e;
	}

	[SpecialName]
	internal unsafe static std.cv* ilq(std.cv* e, std.cv* n)
	{
		iqi((std.dd*)e, (std.dd*)n);
		return e;
	}

	internal unsafe static void isl(std.rh* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.ri* ism(std.ri* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal unsafe static void isn(std.qr* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static void iso(std.rj* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static ulong isp(std.nt* e)
	{
		// Returns a fixed constant and ignores e; iuo below returns the same value.
		return 2305843009213693951uL;
	}

	internal unsafe static void isq(std.nt* e, double* _First, double* _Last)
	{
	}

	internal unsafe static std.qc* iss(std.qc* e, std.oq* _Al)
	{
		void* ptr = @new(8uL);
		std._Aux_cont* auxContainer;
		std._Aux_cont* pointer = (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)e;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)pointer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	/// <summary>
	/// Deletes _Ptr; the count argument plays no part.
	/// </summary>
	internal unsafe static void ist(std.oq* e, double* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void isx(std.pg* e, int* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void isy(std.pk* e, byte* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static int* itc(std.qp* _Val)
	{
		// Reinterprets the pointer without copying, so writes through the result change the
		// original storage.
		return (int*)_Val;
	}

	internal unsafe static std.py._Node** ite(std.py._Node* _Pnode)
	{
		return (std.py._Node**)_Pnode;
	}

	internal unsafe static int* itp(std.oe* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static void itq(std.rn* e, std.py._Node* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void its(std.ro* e, std.py._Node** _Ptr)
	{
	}

	internal unsafe static std.qr._Node** itu(std.qr._Node* _Pnode)
	{
		return (std.qr._Node**)_Pnode;
	}

	internal unsafe static ulong* iud(std.of* _Val)
	{
		return (ulong*)_Val;
	}

	internal unsafe static void iue(std.rx* e)
	{
		delete((void*)(*(long*)e));
	}

	internal unsafe static std.rp* iuf(std.rp* e)
	{
		return e;
	}

	internal unsafe static std.ae.const_iterator* iuk(std.ae.const_iterator* e)
	{
		ixr(e);
		return e;
	}

	internal unsafe static ulong iuo(std.dd* e)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void iuv(std.ry* e, std.fm._Node** _Ptr)
	{
	}

	internal unsafe static void iux(std.oc* e, int* _First, int* _Last)
	{
	}
}

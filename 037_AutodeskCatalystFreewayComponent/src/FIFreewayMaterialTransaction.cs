/*
 * Swaps whole material and physical-property dictionaries on the document for undo and redo.
 * Callers hand in old and new dictionaries keyed by TagIdType. Undo assigns the old ones to the
 * document and Redo assigns the new ones, each skipping any that were never set. A fine-resolution
 * dictionary is applied only on Redo.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common.Transactions;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
///<summary>
///产品材质、物理属性修改事务
///</summary>
public class FIFreewayMaterialTransaction : FIFreewayTransaction
{
	// 实体材质相关参数
	private Dictionary<TagIdType, ProteinMaterial> mgcOldEntityAppearanceDic;
	/// <summary>
	/// The setters store the caller's dictionary references, not copies, so later changes to those
	/// dictionaries change what Undo and Redo assign.
	/// </summary>
	private Dictionary<TagIdType, ProteinMaterial> mgcNewEntityAppearanceDic;

	// 实体物理属性相关参数
	private Dictionary<TagIdType, PhysicalProperty> mgcOldEntityPhysicalProDic;
	private Dictionary<TagIdType, PhysicalProperty> mgcNewEntityPhysicalProDic;

	//实体材质精细效果
	private Dictionary<TagIdType, ProteinMaterialResolution> mgcNewProteinMaterialResolutionDic;


	public FIFreewayMaterialTransaction(FreewayDocument gcFreewayDocument, bool bPreview) : base(gcFreewayDocument, bPreview)
	{
		try
		{
			// The other dictionary fields stay at their default null, so nothing is applied for
			// them until a setter is called.
			this.mgcNewProteinMaterialResolutionDic = null;
		}
		catch
		{
			((IDisposable) this).Dispose();
			throw;
		}
	}

	public void SetOldEntityPhysicalProDic(Dictionary<TagIdType, PhysicalProperty> gcPhysicalProDic)
	{
		this.mgcOldEntityPhysicalProDic = gcPhysicalProDic;
	}

	public void SetNewEntityPhysicalProDic(Dictionary<TagIdType, PhysicalProperty> gcPhysicalProDic)
	{
		this.mgcNewEntityPhysicalProDic = gcPhysicalProDic;
	}

	public void SetOldEntityAppearanceDic(Dictionary<TagIdType, ProteinMaterial> gcAppearanceDic)
	{
		this.mgcOldEntityAppearanceDic = gcAppearanceDic;
	}

	public void SetNewEntityAppearanceDic(Dictionary<TagIdType, ProteinMaterial> gcAppearanceDic)
	{
		this.mgcNewEntityAppearanceDic = gcAppearanceDic;
	}

	public void SetNewProteinMaterialResolutionDic(Dictionary<TagIdType, ProteinMaterialResolution> val)
	{
		this.mgcNewProteinMaterialResolutionDic = val;
	}


	/// <summary>
	/// A null dictionary (never recorded) leaves the document's current value unchanged; an empty
	/// one is restored. The resolution dictionary has no old counterpart and is not touched here.
	/// </summary>
	public override void Undo()
	{
		FreewayDocument gcFreewayDocument = (FreewayDocument) this.Document;

		// 实体材质
		Dictionary<TagIdType, ProteinMaterial> gcOldDefinedAppearanceDic = this.mgcOldEntityAppearanceDic;
		if (!(gcOldDefinedAppearanceDic == null))
		{
			gcFreewayDocument.EntityAppearanceDic = this.mgcOldEntityAppearanceDic;
		}

		// 实体物理属性
		Dictionary<TagIdType, PhysicalProperty> gcOldDefinedPhysicalProDic = this.mgcOldEntityPhysicalProDic;
		if (!(gcOldDefinedPhysicalProDic == null))
		{
			gcFreewayDocument.EntityPhysicalProDic = this.mgcOldEntityPhysicalProDic;
		}

	}

	/// <summary>
	/// Mirrors Undo with the new dictionaries; a null field leaves the document's current value as
	/// it is.
	/// </summary>
	public override void Redo()
	{
		FreewayDocument gcFreewayDocument = (FreewayDocument) this.Document;

		// 实体材质
		Dictionary<TagIdType, ProteinMaterial> gcDefinedAppearanceDic = this.mgcNewEntityAppearanceDic;
		if (!(gcDefinedAppearanceDic == null))
		{
			gcFreewayDocument.EntityAppearanceDic = this.mgcNewEntityAppearanceDic;
		}

		// 实体物理属性
		Dictionary<TagIdType, PhysicalProperty> gcDefinedPhysicalProDic = this.mgcNewEntityPhysicalProDic;
		if (!(gcDefinedPhysicalProDic == null))
		{
			gcFreewayDocument.EntityPhysicalProDic = this.mgcNewEntityPhysicalProDic;
		}

		//实体蛋白材质精细效果
		Dictionary<TagIdType, ProteinMaterialResolution> gcDefinedProteinMaterialResolutionDic = this.mgcNewProteinMaterialResolutionDic;
		// Unlike the other two, an empty resolution dictionary is also skipped, so Redo can
		// replace this value but never set it to an empty one.
		if (!(gcDefinedProteinMaterialResolutionDic == null) && gcDefinedProteinMaterialResolutionDic.Count != 0)
		{
			gcFreewayDocument.EntityProteinMaterialResolutionDic = this.mgcNewProteinMaterialResolutionDic;
		}


	}
}
}

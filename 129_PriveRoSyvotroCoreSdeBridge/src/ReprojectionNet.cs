using System;
using System.Collections.Generic;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class ReprojectionNet
    {
        /// <summary>
        /// The progress, description and stop flag are allocated natively, as LayerNet does, so a
        /// running reprojection can share them; Dispose frees them.
        /// </summary>
        public unsafe ReprojectionNet()
        {
            double* value = (double*)@new(8ul);
            if (value != null)
            {
                *value = 0.0;
            }
            progress = value;
            ATL.NativeDescription* description = (ATL.NativeDescription*)@new(8ul);
            taskDescription = description != null ? ConstructNativeDescription(description) : null;
            bool* flag = (bool*)@new(1ul);
            if (flag != null)
            {
                *flag = false;
            }
            terminate = flag;
        }

        /// <summary>
        /// Reprojects a layer into a new layer named newName, with native systems the caller made.
        /// terminateBool receives this object's stop flag, so the caller can stop the task with
        /// SetTerminateReproject.
        /// </summary>
        unsafe public IntPtr Reproject(
            IntPtr pLayer,
            String newName,
            IntPtr geoCoorSys,
            IntPtr prjCoorSys,
            Int32 transformType,
            ref IntPtr terminateBool)
        {
            terminateBool = new IntPtr(terminate);
            fixed (char* name = newName)
            {
                return new IntPtr(reprojectLayer((ACLayer*)pLayer.ToPointer(), name,
                    (GeoCoorSys*)geoCoorSys.ToPointer(), (PrjCoorSys*)prjCoorSys.ToPointer(),
                    transformType, progress, terminate, taskDescription));
            }
        }

        /// <summary>
        /// A managed copy of a native geographic system; null for a null pointer.
        /// </summary>
        unsafe public static CoorSys CoorSysToManaged(GeoCoorSys* coorSys)
        {
            if (coorSys == null)
                return null;

            CoorSys result = new CoorSys();
            result.Name = new String(coorSys->GetName());
            result.Type = coorSys->GetCoorSysType();
            result.SpheroidType = coorSys->GetSpheroidType();
            result.DatumId = coorSys->GetDatumId();
            result.DatumName = new String(coorSys->GetDatumName());
            result.SpheroidName = new String(coorSys->GetSpheroidName());
            result.EquatorialRadius = coorSys->GetEquatorialRadius();
            result.ReverseFlattening = coorSys->GetReverseFlattening();
            result.PrimeMeridianName = new String(coorSys->GetPrimeMeridianName());
            result.PrimeMeridian = coorSys->GetPrimeMeridian();
            result.UnitAngleName = new String(coorSys->GetUnitAngleName());
            result.UnitAngle = coorSys->GetUnitAngle();
            result.SyvotroCode = coorSys->GetSyvotroCode();
            double* shift = stackalloc double[10];
            coorSys->GetDatumShift(shift);
            result.shiftX = shift[0];
            result.shiftY = shift[1];
            result.shiftZ = shift[2];
            result.rotateX = shift[3];
            result.rotateY = shift[4];
            result.rotateZ = shift[5];
            result.scaleAdjustment = shift[6];
            result.shiftSimpleX = shift[7];
            result.shiftSimpleY = shift[8];
            result.shiftSimpleZ = shift[9];
            return result;
        }

        /// <summary>
        /// A managed copy of a native projection with its parameters in order; null for a null
        /// pointer.
        /// </summary>
        unsafe public static Projection ProjectionToManaged(PrjCoorSys* projection)
        {
            if (projection == null)
                return null;

            Projection result = new Projection();
            result.Name = new String(projection->GetName());
            result.TypeName = new String(projection->GetProjTypeName());
            result.Type = projection->GetProjType();
            result.UnitName = new String(projection->GetUnitName());
            result.Unit = projection->GetUnit();
            result.SyvotroCode = projection->GetSyvotroCode();
            result.GeoCoorSysIndex = projection->GetGeoCoorSysIndex();
            result.Parameters = new List<PrjParameter>();
            for (int i = 0; i < projection->GetProjParametersCount(); i++)
            {
                PrjParameter parameter = new PrjParameter();
                parameter.Name = new String(projection->GetProjParameterName(i));
                parameter.Value = projection->GetProjParameter(i);
                result.Parameters.Add(parameter);
            }
            return result;
        }

        /// <summary>
        /// A new native geographic system filled from the managed one, the inverse of
        /// CoorSysToManaged; null for null. The caller releases it.
        /// </summary>
        unsafe static private GeoCoorSys* coorSysToU(CoorSys coorSys)
        {
            if (coorSys == null)
                return null;

            GeoCoorSys* result = new_geoCoorSys();
            fixed (char* name = coorSys.Name, datumName = coorSys.DatumName, spheroidName = coorSys.SpheroidName,
                   primeMeridianName = coorSys.PrimeMeridianName, unitAngleName = coorSys.UnitAngleName)
            {
                result->SetName(name);
                result->SetDatumName(datumName);
                result->SetSpheroidName(spheroidName);
                result->SetPrimeMeridian(primeMeridianName, coorSys.PrimeMeridian);
                result->SetUnitAngle(unitAngleName, coorSys.UnitAngle);
            }
            result->SetCoorSysType(coorSys.Type);
            result->SetSpheroid(coorSys.SpheroidType, coorSys.EquatorialRadius, coorSys.ReverseFlattening);
            result->SetDatumId(coorSys.DatumId);
            result->SetSyvotroCode(coorSys.SyvotroCode);
            double* shift = stackalloc double[10];
            shift[0] = coorSys.shiftX;
            shift[1] = coorSys.shiftY;
            shift[2] = coorSys.shiftZ;
            shift[3] = coorSys.rotateX;
            shift[4] = coorSys.rotateY;
            shift[5] = coorSys.rotateZ;
            shift[6] = coorSys.scaleAdjustment;
            shift[7] = coorSys.shiftSimpleX;
            shift[8] = coorSys.shiftSimpleY;
            shift[9] = coorSys.shiftSimpleZ;
            result->SetDatumShift(shift);
            return result;
        }

        /// <summary>
        /// A new native projection filled from the managed one, the inverse of
        /// ProjectionToManaged; null for null. The caller releases it.
        /// </summary>
        unsafe static private PrjCoorSys* projectionToU(Projection projection)
        {
            if (projection == null)
                return null;

            PrjCoorSys* result = new_prjCoorSys();
            fixed (char* name = projection.Name, typeName = projection.TypeName, unitName = projection.UnitName)
            {
                result->SetName(name);
                result->SetProjType(projection.Type, typeName);
                result->SetUnit(unitName, projection.Unit);
            }
            result->SetSyvotroCode(projection.SyvotroCode);
            result->SetGeoCoorSysIndex(projection.GeoCoorSysIndex);
            if (projection.Parameters != null)
            {
                foreach (PrjParameter parameter in projection.Parameters)
                {
                    result->AddProjParameter(parameter.Value);
                }
            }
            return result;
        }
    }
}

/*
 * Abstract wrapper around one native LayerNet that opens a layer file, exposes its metadata,
 * produces draw data for a view and manages its coordinate system. Subclasses only supply Type,
 * which Open uses to reject files of the other known kind. Open, Close, drawing and projection
 * changes run under a lock on the LayerNet object. Selected AC* exceptions pass through unchanged,
 * and other failures are wrapped. Progress and termination are forwarded to LayerNet for IProcess.
 * Dispose releases the LayerNet.
 */
using System;
using System.Runtime.CompilerServices;

using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.Core
{
    public abstract class LidarLayer: IProcess, IDisposable
    {
        /// <summary>
        /// The single native layer that every member delegates to. It is also the lock object for
        /// calls that open, close, draw or change the projection. Dispose(true) sets it to null.
        /// </summary>
        protected LayerNet layer = new LayerNet();

        public LidarLayer()
        {
        }

        public string FileName
        {
            get
            {
                return (layer.FileName);
            }
        }

        public Box3DNet Extent
        {
            get
            {
                return (layer.Extent);
            }
        }

        public ulong CountObjects
        {
            get
            {
                return (layer.CountObjects);
            }
        }

        public CoorSys CoorSys
        {
            get
            {
                return (layer.CoorSys);
            }
        }

        public Projection Projection
        {
            get
            {
                return (layer.Projection);
            }
        }

        /// <summary>
        /// Computed on every read rather than stored. It is -1 when the layer has neither a CoorSys
        /// nor a Projection, and it throws LidarAccessException when the conversion fails.
        /// </summary>
        public int EPSGCode
        {
            get
            {
                int epsg = -1;

                LidarAccessAPIHelper.GetEPSGCode(this.CoorSys, this.Projection, out epsg);

                return (epsg);
            }
        }

        public uint CountJagges
        {
            get
            {
                return (layer.CountJagges);
            }
        }

        public bool IsPyramidExist
        {
            get
            {
                return (layer.IsPyramidExist);
            }
        }

        public bool IsPyramidValid
        {
            get
            {
                return (layer.IsPyramidValid);
            }
        }

        /// <summary>
        /// Notifies TerminateProcessEvent subscribers, if there are any. GetObjectsForDraw calls it
        /// when a draw was stopped.
        /// </summary>
        protected void RaiseTerminateProcessEvent()
        {
            if (onTerminateProcessEvent != null)
            {
                onTerminateProcessEvent(this, new TerminateProcessEventArgs());
            }
        }

        public bool Open(string fileName)
        {
            try
            {
                // Unknown is let through so that LayerNet.Open decides. A file detected as raster
                // opened on a VectorLayer fails here, before LayerNet touches it.
                LayerType layerType = GetLayerType(fileName);
                if ((layerType != LayerType.Unknown) && (layerType != this.Type))
                {
                    throw new ACWrongDataFormatException();
                }

                bool retCode = false;
                lock (layer)
                {
                    retCode = layer.Open(fileName);
                }
                return(retCode);
            }
            catch(ACWrongDataFormatException)
            {
                throw;
            }
            catch(ACFileNotFoundException)
            {
                throw;
            }
            catch(ACOpenFileException)
            {
                throw;
            }
            catch(Exception e)
            {
                throw new ACOpenFileException(fileName, "", e);
            }
        }

        public void Close()
        {
            try
            {
                lock (layer)
                {
                    layer.Close();
                }
            }
            catch(ACSaveToFileException)
            {
                throw;
            }
            catch(ACCloseFileException)
            {
                throw;
            }
            catch(Exception e)
            {
                throw new ACCloseFileException("", e);
            }
        }
                
        public abstract LayerType Type
        {
            get;
        }

        /// <summary>
        /// Like the other jagge queries, this runs without the layer lock and wraps any failure in
        /// LidarAccessException.
        /// </summary>
        public ulong GetCountObjectsOnJagge(uint jagge)
        {
            try
            {
                return (layer.GetCountObjectsOnJagge(jagge));
            }
            catch (Exception e)
            {
                throw new LidarAccessException("Get count objects on jagge unknown exception", e);
            }
        }

        public double GetCellSizeOnJagge(uint jagge)
        {
            try
            {
                return (layer.GetCellSizeOnJagge(jagge));
            }
            catch(Exception e)
            {
                throw new LidarAccessException("Get cell size on jagge unknown exception", e);
            }
        }

        public uint GetNumberJagge(DrawParameters parameters)
        {
            try
            {
                return (layer.GetNumberJagge(parameters));
            }
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LidarAccessException("Get number jagge unknown exception", e);
            }
        }

        /// <summary>
        /// Writes the view size into the given DrawParameters, so the caller's object is changed.
        /// Null gets a fresh default instance.
        /// </summary>
        public uint GetNumberJagge(DrawParameters parameters, int viewWidth, int viewHeight)
        {
            if(parameters == null)
            {
                parameters = new DrawParameters();
            }
            parameters.BitmapWidth  = viewWidth;
            parameters.BitmapHeight = viewHeight;

            return(this.GetNumberJagge(parameters));
        }

		public LayerObjectsForDrawNet GetObjectsForDraw(DrawParameters parameters)
        {
            try
            {
                LayerObjectsForDrawNet layerObjects = null;

                lock (layer)
                {
						// The generalization threshold is set inside the lock, right before the
						// draw, so the setting in force is the one read from the settings at this
						// moment.
						LidarAccessAPIHelper.SetGeneralizationParameters();

                    layerObjects = layer.GetObjectsForDraw(parameters);
                }

                return(layerObjects);
            }
            catch (ProcessTerminatedException)
            {
                RaiseTerminateProcessEvent();
                throw;
            }
            catch (ACReprojectionImpossibleException)
            {
                throw;
            }
            catch (ACPyramidNotExistException)
            {
                throw;
            }
            catch (ACLargeDataException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LidarAccessException("Get objects for draw unknown exception", e);
            }
        }

        /// <summary>
        /// Same size-setting behaviour as the GetNumberJagge overload: a null argument gets
        /// defaults, and a non-null argument is modified.
        /// </summary>
        public LayerObjectsForDrawNet GetObjectsForDraw(DrawParameters parameters, int viewWidth, int viewHeight)
        {
            if(parameters == null)
            {
                parameters = new DrawParameters();
            }
            parameters.BitmapWidth  = viewWidth;
            parameters.BitmapHeight = viewHeight;

            return(this.GetObjectsForDraw(parameters));
         }

        /// <summary>
        /// An EPSG code of -1 yields two nulls. On a layer without a projection that still returns
        /// true, and the layer stays without one.
        /// </summary>
        public bool AssignProjection(int epsg)
        {
            CoorSys coorSys;
            Projection projection;

            LidarAccessAPIHelper.GetSyvotroCoorSysProjection(epsg, out coorSys, out projection);

            return (AssignProjection(coorSys, projection));
        }

        public bool AssignProjection(CoorSys coorSys, Projection projection)
        {
            try
            {
                bool retCode = false;
                lock (layer)
                {
                    // Only a layer that currently has neither CoorSys nor Projection is changed,
                    // and false is returned otherwise. To replace a projection, call
                    // ResetProjection first. The check and the assignment share the lock, so no
                    // other locked call can change the pair in between.
                    if(this.CoorSys == null && this.Projection == null)
                    {
                        layer.CoorSys    = coorSys;
                        layer.Projection = projection;
                        retCode = true;
                    }
                }

                return (retCode);
            }
            catch(Exception e)
            {
                throw new LidarAccessException("Assign projection error", e);
            }
        }

        public void ResetProjection()
        {
            try
            {
                lock (layer)
                {
                    layer.CoorSys    = null;
                    layer.Projection = null;
                }
            }
            catch(Exception e)
            {
                throw new LidarAccessException("Reset projection error", e);
            }
        }

        /// <summary>
        /// Maps the SDE data kind: a feature object gives Vector, a raster object gives Raster, and
        /// anything else stays Unknown.
        /// </summary>
        public static LayerType GetLayerType(string fileName)
        {
            LayerType layerType = LayerType.Unknown;
            SystemNet.SpatialDataEnum spatialDataEnum = ACSdeNet.LayerType(fileName);
            if(SystemNet.IsFeatureObject(spatialDataEnum))
            {
                layerType = LayerType.Vector;
            }
            else if(SystemNet.IsRasterObject(spatialDataEnum))
            {
                layerType = LayerType.Raster;
            }

            return (layerType);
        }

        /// <summary>
        /// Returns null for Unknown or any other value, so a caller doing
        /// CreateLayer(GetLayerType(file)) must check for null before calling Open.
        /// </summary>
        public static LidarLayer CreateLayer(LayerType type)
        {
            LidarLayer layer = null;
            switch(type)
            {
            case LayerType.Vector:
                layer = new VectorLayer();
                break;
            case LayerType.Raster:
                layer = new RasterLayer();
                break;
            }

            return (layer);
        }

        /// <summary>
        /// Backing delegate for TerminateProcessEvent. It is raised only through
        /// RaiseTerminateProcessEvent.
        /// </summary>
        private event EventHandler<TerminateProcessEventArgs> onTerminateProcessEvent;
                
        public double ProcessProgress
        {
            get
            {
                return (layer.TaskProgress);
            }
        }

        public string ProcessDescription
        {
            get
            {
                return (layer.TaskDescription);
            }
        }

        /// <summary>
        /// Takes no lock, so it is not blocked by a locked call such as GetObjectsForDraw that is
        /// running on another thread.
        /// </summary>
        public void TerminateProcess()
        {
            layer.TerminateTask();
        }

        public event EventHandler<TerminateProcessEventArgs> TerminateProcessEvent
        {
            // MethodImplOptions.Synchronized makes add and remove lock on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onTerminateProcessEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onTerminateProcessEvent -= value;
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. The finalizer path passes false and
        /// leaves the managed LayerNet alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (layer != null)
                    {
                        this.layer.Dispose();
                        this.layer = null;
                    }
                }

                this.disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~LidarLayer()
        {
            Dispose (false);
        }

        private bool disposed = false;
    }
}

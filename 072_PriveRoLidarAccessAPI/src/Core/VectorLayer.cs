using System;
using System.Collections.Generic;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.Core
{
    /// <summary>
    /// Lidar LAS 1.0 vector layer
    /// </summary>
    public class VectorLayer : LidarLayer
    {
        public VectorLayer()
        {
        }

        /// <summary>
        /// Get type of layer
        /// </summary>
        public override LayerType Type
        {
            get { return LayerType.Vector; }
        }

        /// <summary>
        /// Get objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        public SortedList<UInt64, PointLAS> GetObjects(SelectionParameters parameters)
        {
            // Defaults are jagge 0, maxCountObjects 0, no large-data exception, and deleted
            // objects checked. All overloads end in the five-argument version.
            return GetObjects(parameters, 0, 0, false, true);
        }

        /// <summary>
        /// Get objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        /// <param name="maxCountObjects">Maximum of slected objects</param>
        /// <param name="throwLargeDataException">Throw the exception if user request is over the limit</param>
        public SortedList<UInt64, PointLAS> GetObjects(SelectionParameters parameters,
            UInt64 maxCountObjects, bool throwLargeDataException)
        {
            return GetObjects(parameters, 0, maxCountObjects, throwLargeDataException, true);
        }

        /// <summary>
        /// Get objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        /// <param name="jagge">Jagge parameter</param>
        public SortedList<UInt64, PointLAS> GetObjects(SelectionParameters parameters,
            uint jagge)
        {
            return GetObjects(parameters, jagge, 0, false, true);
        }

        /// <summary>
        /// Get objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        /// <param name="jagge">Jagge parameter</param>
        /// <param name="checkDeletedObjects">Check deleted objects</param>
        public SortedList<UInt64, PointLAS> GetObjects(SelectionParameters parameters,
            uint jagge, bool checkDeletedObjects)
        {
            // Here the caller chooses whether deleted objects are checked. The object count stays
            // at 0 and no large-data exception is thrown.
            return GetObjects(parameters, jagge, 0, false, checkDeletedObjects);
        }

        /// <summary>
        /// Get objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        /// <param name="jagge">Jagge parameter</param>
        /// <param name="maxCountObjects">Maximum of slected objects</param>
        /// <param name="throwLargeDataException">Throw the exception if user request is over the limit</param>
        public SortedList<UInt64, PointLAS> GetObjects(SelectionParameters parameters,
            uint jagge, UInt64 maxCountObjects, bool throwLargeDataException)
        {
            return GetObjects(parameters, jagge, maxCountObjects, throwLargeDataException, true);
        }


        /// <summary>
        /// Get objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        /// <param name="jagge">Jagge parameter</param>
        /// <param name="maxCountObjects">Maximum of slected objects</param>
        /// <param name="throwLargeDataException">Throw the exception if user request is over the limit</param>
        /// <param name="checkDeletedObjects">Check deleted objects</param>
        public SortedList<UInt64, PointLAS> GetObjects(SelectionParameters parameters,
            uint jagge, UInt64 maxCountObjects, bool throwLargeDataException, bool checkDeletedObjects)
        {
            try
            {
                // Generalization parameters are set before the lock is taken. Only the layer query
                // itself is serialised.
                LidarAccessAPIHelper.SetGeneralizationParameters();
                SortedList<UInt64, PointLAS> result = null;
                lock (layer)
                {
                    result = layer.GetObjects(parameters, jagge, maxCountObjects, throwLargeDataException, checkDeletedObjects);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                // Subscribers learn of the cancellation before ProcessTerminatedException reaches
                // the caller.
                RaiseTerminateProcessEvent();
                throw;
            }
            catch (ACPyramidNotExistException)
            {
                throw;
            }
            catch (ACIndexByAttributeNotExistException)
            {
                throw;
            }
            catch (ACLargeDataException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Delete objects from layer (with explicit identifier initialization in selection parameters)
        /// </summary>
        /// <param name="parameters">Parameters of selection objects on the map</param>
        /// <param name="removePyramid">Remove pyramid</param>
        public bool DeleteObjects(SelectionParameters parameters, Boolean removePyramid)
        {
            // Unlike GetObjects and MakeNewFile, this method does not set generalization
            // parameters before acting.
            try
            {
                bool result = false;
                lock (layer)
                {
                    result = layer.DeleteObjects(parameters, removePyramid);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                RaiseTerminateProcessEvent();
                throw;
            }
            catch (ACIndexByAttributeNotExistException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Delete objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Create new file with objects from selection
        /// </summary>
        /// <param name="parameters">Selection parameters</param>
        /// <param name="fileName">Full path name of LAS file</param>
        public bool MakeNewFile(SelectionParameters parameters, string fileName)
        {
            try
            {
                // Generalization parameters are set before the selection is written to the new
                // file.
                LidarAccessAPIHelper.SetGeneralizationParameters();
                bool result = false;
                lock (layer)
                {
                    result = layer.MakeNewFile(parameters, fileName);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                RaiseTerminateProcessEvent();
                throw;
            }
            catch (ACCreateFileException)
            {
                throw;
            }
            catch (ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACIndexByAttributeNotExistException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Make new file unknown exception", exc);
            }
        }

        /// <summary>
        /// Get the list of ID tagged sets
        /// </summary>
        /// <returns>Tagged sets ID list</returns>
        public List<Guid> GetAllTaggedObjectsIDList()
        {
            try
            {
                // This read runs without taking the layer lock.
                return layer.GetAllTaggedObjectsIDList();
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get the list of ID tagged sets unknown exception", exc);
            }
        }

        /// <summary>
        /// Get the description of tagged set
        /// </summary>
        /// <param name="idTag">Tagged set ID</param>
        /// <returns>Tagged set description</returns>
        public string GetTaggedObjectsDescription(Guid idTag)
        {
            try
            {
                return layer.GetTaggedObjectsDescription(idTag);
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get the description of tagged set unknown exception", exc);
            }
        }

        /// <summary>
        /// Change the description of tagged set
        /// </summary>
        /// <param name="idTag">Tagged set ID</param>
        /// <param name="description">Tagged set description</param>
        public bool ChangeTaggedObjectsDescription(Guid idTag, string description)
        {
            try
            {
                // Changing a description is done under the layer lock. Reading one is not.
                bool result = false;
                lock (layer)
                {
                    result = layer.ChangeTaggedObjectsDescription(idTag, description);
                }
                return result;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Get the description of tagged set unknown exception", exc);
            }
        }

        /// <summary>
        /// Tag objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters of tagged objects</param>
        [Obsolete("Use the overloaded version of this function")]
        public bool TagObjects(SelectionParameters parameters)
        {
            // An empty description is passed. Guid.Empty from the main overload is reported as
            // false.
            return TagObjects(parameters, String.Empty) != Guid.Empty;
        }

        /// <summary>
        /// Tag objects in selection
        /// </summary>
        /// <param name="parameters">Selection parameters of tagged objects</param>
        /// <param name="description">Description of tagged objects set</param>
        /// <returns>ID of tagged objects set</returns>
        public Guid TagObjects(SelectionParameters parameters, string description)
        {
            try
            {
                // Guid.Empty stays the result unless the layer returns an ID. Callers use this to
                // detect that no set was created.
                Guid result = Guid.Empty;
                lock (layer)
                {
                    result = layer.TagObjects(parameters, description);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                RaiseTerminateProcessEvent();
                throw;
            }
            catch (ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACIndexByAttributeNotExistException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Tag objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Tag objects in selection
        /// </summary>
        /// <param name="idTag">ID tagged objects</param>
        /// <param name="parameters">Selection parameters of tagged objects</param>
        public bool AppendTagObjects(Guid idTag, SelectionParameters parameters)
        {
            try
            {
                bool result = false;
                lock (layer)
                {
                    // This adds the selection to the existing set with idTag under the layer lock.
                    result = layer.AppendTagObjects(idTag, parameters);
                }
                return result;
            }
            catch (ProcessTerminatedException)
            {
                RaiseTerminateProcessEvent();
                throw;
            }
            catch (ACNotEnoughFreeDiskSpaceException)
            {
                throw;
            }
            catch (ACIndexByAttributeNotExistException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Append tag objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Flag if exist tagged objects
        /// </summary>
        public bool ExistTaggedObjects()
        {
            try
            {
                // This check runs without the layer lock.
                return layer.ExistTaggedObjects();
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Exist tagged objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Flag if exist tagged objects
        /// </summary>
        /// <param name="idTag">ID of tagged objects set</param>
        public bool ExistTaggedObjects(Guid idTag)
        {
            try
            {
                return layer.ExistTaggedObjects(idTag);
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Exist tagged objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Reset tagged objects
        /// </summary>
        public bool ResetTaggedObjects()
        {
            try
            {
                // This overload takes the layer lock, as does the overload taking idTag.
                bool result = false;
                lock (layer)
                {
                    result = layer.ResetTaggedObjects();
                }
                return result;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Reset all tagged objects unknown exception", exc);
            }
        }

        /// <summary>
        /// Reset tagged objects
        /// </summary>
        /// <param name="idTag">ID of tagged objects set</param>
        public bool ResetTaggedObjects(Guid idTag)
        {
            try
            {
                bool result = false;
                lock (layer)
                {
                    result = layer.ResetTaggedObjects(idTag);
                }
                return result;
            }
            catch (Exception exc)
            {
                throw new LidarAccessException("Reset tagged set unknown exception", exc);
            }
        }
    }
}

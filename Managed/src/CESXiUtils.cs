/*
 * Static helpers over the vSphere property collector and task objects for the API wrapper.
 * GetProperties reads named properties of one managed object, EnumObjectsWithProperties reads
 * properties of every object of a type through a temporary container view, and TaskState and
 * WaitForTaskCompletion poll a task's info. QueryAllChangedDiskAreas pages changed-block queries
 * up to the disk size. Errors go to the static lastError, shared by all callers, and only
 * GetProperties catches exceptions.
 */
using System;
using System.Collections.Generic;
using Vim25Api;
using System.IO;
using System.Threading;


namespace Managed {
    public class CESXiUtils {
        /// <summary>
        /// One static slot for all callers; each failure overwrites it.
        /// </summary>
        static public string lastError = null;

        static public Dictionary<string, object> GetProperties(VimService service, ServiceContent sc, ManagedObjectReference moRef, string[] properties) {
            try {
                PropertySpec propSpec = new PropertySpec();
                // The spec type must match the object's type for the collector to return its
                // properties.
                propSpec.type = moRef.type;
                propSpec.pathSet = properties; // Specify the properties (or fields) of the managed object that you want to retrieve.

                ObjectSpec objSpec = new ObjectSpec();
                objSpec.obj = moRef;
                var propFilterSpec = new PropertyFilterSpec();
                propFilterSpec.propSet = new PropertySpec[] { propSpec };
                propFilterSpec.objectSet = new ObjectSpec[] { objSpec };

                var oc = service.RetrieveProperties(
                    sc.propertyCollector,
                    new PropertyFilterSpec[] { propFilterSpec }
                    );

                // Retreive properties found
                var output = new Dictionary<string, object>(properties.Length);
                if (oc != null) {
                    for (int j = 0; j < oc.Length; j++) {
                        var anOC = oc[j];
                        var dps = anOC.propSet;
                        if (dps != null) {
                            foreach (var dp in dps) {
                                // Keys are the requested path strings, so callers index with the
                                // same strings they passed.
                                foreach (string prop in properties) {
                                    if (prop.Equals(dp.name)) {
                                        output.Add(prop, dp.val);
                                    }
                                }
                            }
                        }
                    }
                }

                return output;
            } catch (Exception e) {
                lastError = e.Message;
                // An empty dictionary on failure; callers that index it directly get
                // KeyNotFoundException.
                return new Dictionary<string, object>(properties.Length);
            }
        }

        /// <summary>
        /// Asks QueryChangedDiskAreas from offset 0 and again from the end of each answer until
        /// the disk's capacity (read from the snapshot's config.hardware) is reached. The first
        /// answer is returned with the extents of all answers, or null changedArea when there are
        /// none; null when any answer is null.
        /// </summary>
        static public DiskChangeInfo QueryAllChangedDiskAreas(VimService service, ServiceContent sc, ManagedObjectReference vmMor, ManagedObjectReference snapMor, int deviceKey, string changeId) {
            DiskChangeInfo result = service.QueryChangedDiskAreas(vmMor, snapMor, deviceKey, 0, changeId);
            // Capacity is 0 when no disk has deviceKey, so paging stops after the first answer.
            long capacity = GetDiskCapacity(service, sc, snapMor, deviceKey);
            if (result == null)
                return null;
            var areas = new List<DiskChangeExtent>();
            DiskChangeInfo part = result;
            while (true) {
                if (part.changedArea != null)
                    areas.AddRange(part.changedArea);
                // Example: capacity 10 GiB with answers covering 0–4, 4–8 and 8–10 GiB gives next
                // = 4, then 8, then 10 GiB, which stops the loop; a zero length stops it so the
                // same offset is not asked again.
                long next = part.startOffset + part.length;
                if (part.length <= 0 || next >= capacity)
                    break;
                part = service.QueryChangedDiskAreas(vmMor, snapMor, deviceKey, next, changeId);
                if (part == null)
                    return null;
            }
            // The first answer object is reused to carry the merged extents.
            result.changedArea = areas.Count > 0 ? areas.ToArray() : null;
            return result;
        }

        static private long GetDiskCapacity(VimService service, ServiceContent sc, ManagedObjectReference snapMor, int deviceKey) {
            Dictionary<string, object> props = GetProperties(service, sc, snapMor, new string[] { "config.hardware" });
            // A failed lookup leaves the key absent and this indexer throws to the caller.
            VirtualHardware hardware = props["config.hardware"] as VirtualHardware;
            if (hardware != null) {
                foreach (VirtualDevice device in hardware.device) {
                    VirtualDisk disk = device as VirtualDisk;
                    if (disk != null && disk.key == deviceKey) {
                        // Example: capacityInKB 10485760 gives 10737418240 bytes.
                        return disk.capacityInKB * 1024;
                    }
                }
            }
            return 0;
        }

        static public Dictionary<ManagedObjectReference, Dictionary<string, object>> EnumObjectsWithProperties(VimService service, ServiceContent sc, string moRefType, string[] properties) {
            // Recursive from the root folder, so the view lists every object of the type anywhere
            // in the inventory.
            var ContainerView = service.CreateContainerView(sc.viewManager, sc.rootFolder, new string[] { moRefType }, true);

            // Create the PropertySpec for the requested properties of each object
            PropertySpec propertySpec = new PropertySpec();
            propertySpec.type = moRefType;
            propertySpec.pathSet = properties;
            // Only the listed paths are returned, not every property.
            propertySpec.all = false;

            // recurse the tree using a traversalSpec
            TraversalSpec traversalSpec = new TraversalSpec();
            traversalSpec.name = "traverseEntities";
            // Follows the view's own object list to the objects it contains.
            traversalSpec.path = "view";
            traversalSpec.skip = false;
            traversalSpec.type = "ContainerView";

            //// Create ObjectSpecs. This is where the traversalSpec is used.
            ObjectSpec objectSpec = new ObjectSpec();
            objectSpec.selectSet = new SelectionSpec[] { traversalSpec };
            objectSpec.obj = ContainerView;
            // Skip keeps the container view itself out of the results.
            objectSpec.skip = true;

            //// Combine them with PropertyFilterSpec
            var pfs = new PropertyFilterSpec();
            pfs.propSet = new PropertySpec[] { propertySpec };
            pfs.objectSet = new ObjectSpec[] { objectSpec };

            //// Send the call
            var props = service.RetrieveProperties(sc.propertyCollector, new PropertyFilterSpec[] { pfs }); // props is ObjectContent[]
            // The view is a server-side object used for this one retrieval.
            service.DestroyView(ContainerView);

            // Output the gathered properties
            Dictionary<ManagedObjectReference, Dictionary<string, object>> objectList =
                new Dictionary<ManagedObjectReference, Dictionary<string, object>>(props != null ? props.Length : 0);
            if (props != null) {
                foreach (var objContent in props) {
                    // Objects with no properties are left out; properties the server did not
                    // return are missing from the inner map, hence the ContainsKey checks in
                    // callers.
                    if (objContent.propSet != null) {
                        var localProps = new Dictionary<string, object>(objContent.propSet.Length);
                        foreach (var localProp in objContent.propSet) {
                            localProps.Add(localProp.name, localProp.val);
                        }
                        objectList.Add(objContent.obj, localProps);
                    }
                }
            }

            return objectList;
        }

        static public TaskInfoState TaskState(VimService service, ServiceContent sc, ManagedObjectReference moref, ref int percent, ref object retobj) {
            Dictionary<string, object> props = GetProperties(service, sc, moref, new string[] { "info" });
            // Empty when the task is unknown or the lookup failed.
            if (props.Count > 0) {
                TaskInfo info = props["info"] as TaskInfo;
                if ((info.state == TaskInfoState.running) || (info.state == TaskInfoState.success)) {
                    // Progress is copied only while running or on success.
                    percent = info.progress;
                }
                if (info.state == TaskInfoState.success) {
                    retobj = info.result;
                }
                if (info.state == TaskInfoState.error) {
                    lastError = info.error.localizedMessage;
                }
                return info.state;
            }
            // Unknown task or failed lookup counts as an error state.
            return TaskInfoState.error; //task doesn't exist
        }
        
        static public TaskInfoState WaitForTaskCompletion(VimService service, ServiceContent sc, ManagedObjectReference task, ref object retobj) {
            int percent = 0;
            TaskInfoState state = TaskState(service, sc, task, ref percent, ref retobj);
            // Polls once per second, blocking the thread until the state leaves queued and
            // running.
            while ((state == TaskInfoState.running) || (state == TaskInfoState.queued)) {
                Thread.Sleep(1000);
                state = TaskState(service, sc, task, ref percent, ref retobj);
            }
            return state;
        }
        static public void UnhandledExceptionsHandler(
        object sender, UnhandledExceptionEventArgs args) {
            Exception e = (Exception)args.ExceptionObject;
            // Relative path, so the log lands in the current directory; WriteAllText replaces any
            // previous log before the stack trace is appended.
            System.IO.File.WriteAllText("LastCLRFailureStack.log", e.Message + "\r\n\r\n");
            System.IO.File.AppendAllText("LastCLRFailureStack.log", e.StackTrace);
        }
    }
}

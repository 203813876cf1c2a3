/*
 * Collects Grasshopper solve data per component and iteration, and posts it in batches once solves
 * stop arriving for a short time. Each Update call stores the IGH_DataAccess in the shared _daDic,
 * cancels the pending pass and starts a new one. A pass waits for the semaphore, then 500 ms,
 * reads the /DB/NODE table, takes and clears the stored solves, builds one MData record per stored
 * entry and calls Update on each. For example, three solves within 500 ms cancel the first two
 * passes, and the third pass posts all three entries, since cancelled passes never clear the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static GenWrapper.NorbeviaLink;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper;
using System.Windows.Forms;
using Rhino;
using Grasshopper.GUI;
using GrasshopperNorbeviaLink.Components;

namespace GrasshopperNorbeviaLink.Base
{
    class GeometryUpdater
    {
        public GeometryUpdater()
        {

        }
        /// <summary>
        /// Created by the first Update call and reused by every later one.
        /// </summary>
        static GeometryUpdater _instance;

        /// <summary>
        /// Maps each component to its iterations and the latest data access for each, so a repeated
        /// iteration keeps only its newest solve.
        /// </summary>
        Dictionary<MComponentBase3, Dictionary<int, IGH_DataAccess>> _daDic = new Dictionary<MComponentBase3, Dictionary<int, IGH_DataAccess>>();

        /// <summary>
        /// Replaced on every solve, so only the most recently started pass holds a token that is
        /// not cancelled.
        /// </summary>
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        // 用于控制异步操作的信号量
        private SemaphoreSlim processingSemaphore = new SemaphoreSlim(1, 1);

        void SolveInstance(MComponentBase3 component, IGH_DataAccess dA)
        { 
            lock (_daDic)
            {
                if (!_daDic.ContainsKey(component))
                {
                    _daDic.Add(component, new Dictionary<int, IGH_DataAccess>());
                }
                var dic = _daDic[component];
                // A later solve of the same iteration replaces the earlier entry instead of adding
                // a second one.
                if (!dic.ContainsKey(dA.Iteration))
                {
                    dic.Add(dA.Iteration, dA);
                }
                else
                {
                    dic[dA.Iteration] = dA;
                }
            }

            // Cancelling before replacement makes the previous pass stop at its delay, or fail at
            // once if it is still waiting for the semaphore.
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
            cancellationTokenSource = new CancellationTokenSource();
            // Not awaited: as an async void method it returns to the solve at its first await.
            UpdateGoemetry(cancellationTokenSource.Token, _daDic);

        }

        public static void Update(MComponentBase3 component, IGH_DataAccess dA)
        {
            if (_instance == null)
            {
                _instance = new GeometryUpdater();
            }
            _instance.SolveInstance(component,dA);
        }

        private async void UpdateGoemetry(CancellationToken token, Dictionary<MComponentBase3, Dictionary<int, IGH_DataAccess>> daDic)
        {
            // Lets only one pass run at a time, so two passes never take snapshots or post records
            // together.
            await processingSemaphore.WaitAsync();
            try
            {
                // The delay is what groups solves that arrive close together into one pass.
                await Task.Delay(500, token);
                token.ThrowIfCancellationRequested();

                NorbeviaCommand command = new NorbeviaCommand();
                JObject jNode;
                command.Get("/DB/NODE", out jNode);

                var norbeviaNodeList = MObject.Parse(jNode);

                Dictionary<int, Point3d> pointDic = new Dictionary<int, Point3d>();

                // A repeated node id would make Add throw, which ends the pass in the catch below.
                foreach (MObject node in norbeviaNodeList)
                {
                    var X = Convert.ToDouble(((JValue)node.JSon["X"]).Value);
                    var Y = Convert.ToDouble(((JValue)node.JSon["Y"]).Value);
                    var Z = Convert.ToDouble(((JValue)node.JSon["Z"]).Value);
                    var pt = new Point3d(X, Y, Z);
                    pointDic.Add(node.MObjectId, pt);
                }

                List<MData> records = new List<MData>();
                // Takes a snapshot of the shared dictionary under the lock and empties it, so
                // solves may keep adding entries and each update posts only newer solves.
                Dictionary<MComponentBase3, Dictionary<int, IGH_DataAccess>> snapshot;
                lock (daDic)
                {
                    snapshot = new Dictionary<MComponentBase3, Dictionary<int, IGH_DataAccess>>(daDic);
                    daDic.Clear();
                }
                foreach (var mCompnent in snapshot.Keys)
                {
                    var iterationDic = snapshot[mCompnent];
                    var iterationKeys = iterationDic.Keys;
                    foreach (var iterationKey in iterationKeys)
                    {
                        var da = iterationDic[iterationKey];
                        // Each record starts from the component's Data and is filled from this
                        // iteration's data access, one parameter at a time.
                        var record = new MData(mCompnent.Data);
                        foreach (var param in record.GetParameterList())
                        {
                            mCompnent.GetData(da, param);
                        }

                        mCompnent.AddUserParameter2(record);
                        record.Build();
                        var nodeId = record.JSon["NODE"][0];
                        records.Add(record);
                    }
                }

                foreach (var p in records)
                {
                    p.Update(null);
                }
            }
            catch (Exception)
            {
                // Any exception, including the cancellation from a newer solve, ends the pass
                // without posting; the finally block still releases the semaphore.
                return;
            }
            finally
            {
                // 释放信号量
                processingSemaphore.Release();
            }

        }
    }
}

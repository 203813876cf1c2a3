/*
 * Collects usage telemetry from components into a static queue and sends it in debounced batches.
 * Each SendLog overload enqueues an entry and restarts a one-shot timer, so ProcessQueuedLogs runs
 * only after a DEBOUNCE_DELAY pause following the last call. That flush runs on a background task:
 * it resolves the user through a cached connection check and drains the queue, dropping
 * duplicates. It then posts simple entries together and API entries one at a time as JSON over
 * HTTP, and can append a text record of each send to log.txt. Send and file errors go to standard
 * error and become a FAILED status rather than being thrown.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace GrasshopperNorbeviaLink
{
    internal class LogSender
    {
        /// <summary>
        /// One queued telemetry record. Method and Command are set only for WithApiInfo entries and
        /// stay null for Simple ones.
        /// </summary>
        struct LogEntry
        {
            public string ComponentName { get; set; }
            public Guid ComponentGuid { get; set; }
            public string Method { get; set; }
            public string Command { get; set; }
            public LogType Type { get; set; }

            /// <summary>
            /// Builds the component instance identity as name, underscore, GUID, so entries from
            /// the same component collapse into one during processing.
            /// </summary>
            public string GetUniqueKey()
            {
                return $"{ComponentName}_{ComponentGuid}";
            }
        }

        /// <summary>
        /// Chooses how an entry is deduplicated and sent. Simple entries share one request, while
        /// WithApiInfo entries each get their own request with an apis array.
        /// </summary>
        private enum LogType
        {
            Simple,
            WithApiInfo
        }

        #region Member
        /// <summary>
        /// Holds the cached user id from the connection check. It stays null until a check succeeds
        /// and is then reused without checking again.
        /// </summary>
        static private string _userName = null;
        /// <summary>
        /// Guards _userName so concurrent flushes run at most one connection check at a time.
        /// </summary>
        static private object _lockObj = new object();

        // 로그 큐와 디바운스 타이머
        private static readonly ConcurrentQueue<LogEntry> _logQueue = new ConcurrentQueue<LogEntry>();
        /// <summary>
        /// The pending one-shot timer, or null when no flush is scheduled. Every enqueue replaces
        /// it, and the flush it started clears it.
        /// </summary>
        private static Timer _debounceTimer = null;
        /// <summary>
        /// Serializes the timer swap in EnqueueLog against the cleanup in ProcessQueuedLogs.
        /// </summary>
        private static readonly object _timerLock = new object();
        private static readonly TimeSpan DEBOUNCE_DELAY = TimeSpan.FromMilliseconds(500); // 500ms 디바운스

        // 로그 파일 경로
        private static readonly string LOG_FILE_PATH = Path.Combine(AppUtil.GetAppPath(), "log.txt");
        #endregion

        #region Static Method
        /// <summary>
        /// Only queues the entry; it is sent after the debounce delay.
        /// </summary>
        static public void SendLog(string compName, Guid componentGuid)
        {
            EnqueueLog(new LogEntry
            {
                ComponentName = compName,
                ComponentGuid = componentGuid,
                Type = LogType.Simple
            });
        }

        // 여러 컴포넌트를 하나의 로그로 묶어서 전송하는 오버로드
        static public void SendLog(List<(string componentName, Guid componentGuid)> components)
        {
            // An empty list returns before touching the timer, so it neither schedules nor
            // postpones a flush. Each pair becomes its own Simple entry.
            if (components.Count == 0) return;

            foreach (var (componentName, componentGuid) in components)
            {
                EnqueueLog(new LogEntry
                {
                    ComponentName = componentName,
                    ComponentGuid = componentGuid,
                    Type = LogType.Simple
                });
            }
        }

        /// <summary>
        /// Method and command become part of the dedup key, so identical calls within one flush
        /// send once, while different commands each send separately.
        /// </summary>
        static public void SendLog(string compName, Guid componentGuid, string method, string command)
        {
            EnqueueLog(new LogEntry
            {
                ComponentName = compName,
                ComponentGuid = componentGuid,
                Method = method,
                Command = command,
                Type = LogType.WithApiInfo
            });
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// 로그를 큐에 추가하고 디바운스 타이머를 리셋합니다.
        /// </summary>
        private static void EnqueueLog(LogEntry logEntry)
        {
            // Enqueues before swapping the timer so the entry is already visible to any flush the
            // new timer starts.
            _logQueue.Enqueue(logEntry);

            lock (_timerLock)
            {
                // Disposing the old timer and starting a fresh one-shot timer is the debounce.
                // With calls at 0, 300 and 600 ms, only the timer from 600 ms survives, and the
                // flush runs at about 1100 ms.
                _debounceTimer?.Dispose();
                _debounceTimer = new Timer(ProcessQueuedLogs, null, DEBOUNCE_DELAY, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// 큐에 쌓인 로그들을 배치 처리합니다.
        /// </summary>
        private static void ProcessQueuedLogs(object state)
        {
            // Remembers which timer fired so the finally block clears it only if no newer enqueue
            // has replaced it.
            Timer firedTimer;
            lock (_timerLock)
            {
                firedTimer = _debounceTimer;
            }
            // Moves the work to a task so the timer callback returns at once; the network and file
            // calls are awaited inside it.
            Task.Run(async () =>
            {
                try
                {
                    string apiUrl = NorbeviaSettingOption.INSTANCE.APIURL;
                    string apiKey = NorbeviaSettingOption.INSTANCE.APIKey;
                    string userName = GetUserName();

                    // Returning here leaves every entry in the queue, so the entries go out with
                    // the next flush that a later enqueue schedules.
                    if (string.IsNullOrEmpty(userName))
                        return;

                    // 큐에서 모든 로그를 가져옴 (중복 제거를 위해)
                    Dictionary<string, LogEntry> simpleLogsMap = new Dictionary<string, LogEntry>();
                    Dictionary<string, LogEntry> apiLogsMap = new Dictionary<string, LogEntry>();

                    // Drains everything queued so far, including entries added after the timer
                    // fired. A later entry with the same key overwrites the earlier one. For
                    // example, three Simple entries from one component and one from another leave
                    // two entries in simpleLogsMap.
                    while (_logQueue.TryDequeue(out LogEntry logEntry))
                    {
                        string key = logEntry.GetUniqueKey();
                        if (logEntry.Type == LogType.Simple)
                        {
                            simpleLogsMap[key] = logEntry;
                        }
                        else if (logEntry.Type == LogType.WithApiInfo)
                        {
                            // API 로그는 컴포넌트 + 메서드 + 커맨드로 키 생성
                            string apiLogKey = $"{key}_{logEntry.Method}_{logEntry.Command}";
                            apiLogsMap[apiLogKey] = logEntry;
                        }
                    }

                    // 단순 로그들을 배치로 전송
                    if (simpleLogsMap.Count > 0)
                    {
                        var simpleLogs = simpleLogsMap.Values.ToList();
                        // All deduplicated Simple entries share one request and one success flag,
                        // so the file record marks them all SUCCESS or FAILED together.
                        bool sendSuccess = await SendSimpleLogsBatch(apiKey, apiUrl, userName, simpleLogs);

                        // 파일 기록 (설정에 따라)
                        if (TestOption.INSTANCE.WriteLog)
                        {
                            var writeTimestamp = DateTime.Now;
                            await WriteLogsToFile(simpleLogs, new List<LogEntry>(), userName, apiUrl, 
                                sendSuccess ? "SUCCESS" : "FAILED", writeTimestamp);
                        }
                    }

                    // API 로그들을 개별적으로 전송
                    foreach (var apiLog in apiLogsMap.Values)
                    {
                        // Each API entry is awaited in turn, so requests go out one after another.
                        // A failure doesn't stop the rest, because SendApiLog returns false
                        // instead of throwing.
                        bool sendSuccess = await SendApiLog(apiKey, apiUrl, userName, apiLog);

                        // 파일 기록 (설정에 따라)
                        if (TestOption.INSTANCE.WriteLog)
                        {
                            var writeTimestamp = DateTime.Now;
                            await WriteLogsToFile(new List<LogEntry>(), new List<LogEntry> { apiLog }, userName, apiUrl, 
                                sendSuccess ? "SUCCESS" : "FAILED", writeTimestamp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches anything not handled further down, such as the settings singletons
                    // or the connection check throwing.
                    Console.Error.WriteLine("ProcessQueuedLogs 예외 발생: " + ex.Message);
                }
                finally
                {
                    // 타이머 정리
                    lock (_timerLock)
                    {
                        // Disposes and nulls only the timer that started this flush. If an enqueue
                        // replaced it during sending, the newer timer is left to run its own
                        // flush.
                        if (_debounceTimer == firedTimer)
                        {
                            _debounceTimer?.Dispose();
                            _debounceTimer = null;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Builds one JSON object per entry, holding the component name, a fixed product name, the
        /// user id and the configured API base URL.
        /// </summary>
        private static async Task<bool> SendSimpleLogsBatch(string apiKey, string apiUrl, string userName, List<LogEntry> logEntries)
        {
            try
            {
                JArray jArr = new JArray();

                foreach (LogEntry logEntry in logEntries)
                {
                    JObject jobj = new JObject
                    {
                        { "component_name", logEntry.ComponentName },
                        { "product_name", "GRASSHOPPER" },
                        { "user_id", userName },
                        { "base_url", apiUrl }
                    };
                    jArr.Add(jobj);
                }

                // A single entry goes to the single endpoint as a lone object; two or more go to
                // the batch endpoint as an array. ProcessQueuedLogs calls this only when it has at
                // least one entry.
                var url = logEntries.Count == 1 ? "https://telemetry.usage-logs.example/single" : "https://telemetry.usage-logs.example/batch";
                var jsonData = logEntries.Count == 1 ? jArr[0] : (JToken)jArr;

                return await SendRequestAsync(apiKey, jsonData, url);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SendSimpleLogsBatch 예외 발생: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// API 정보가 포함된 로그를 전송합니다.
        /// </summary>
        private static async Task<bool> SendApiLog(string apiKey, string apiUrl, string userName, LogEntry logEntry)
        {
            try
            {
                // Uses the same base fields as a simple entry, plus an apis array holding one
                // object whose api_path is Command and whose method_type is Method.
                JObject jobj = new JObject
                {
                    { "component_name", logEntry.ComponentName },
                    { "product_name", "GRASSHOPPER" },
                    { "user_id", userName },
                    { "base_url", apiUrl }
                };

                JObject jApi = new JObject
                {
                    { "api_path", logEntry.Command },
                    { "method_type", logEntry.Method }
                };

                jobj.Add("apis", new JArray() { jApi });

                // API entries always use the single endpoint, with one request per entry.
                var url = "https://telemetry.usage-logs.example/single";

                return await SendRequestAsync(apiKey, jobj, url);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SendApiLog 예외 발생: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 로그를 파일에 기록합니다.
        /// </summary>
        private static async Task WriteLogsToFile(List<LogEntry> simpleLogs, List<LogEntry> apiLogs, string userName, string apiUrl, string status, DateTime timestamp)
        {
            // Formats a batch block listing each simple entry's name and GUID, then one block per
            // API entry. Each block is headed by the timestamp, the status and an icon chosen from
            // the status.
            try
            {
                // 로그 디렉토리 생성
                var directory = Path.GetDirectoryName(LOG_FILE_PATH);
                // Creates the application folder if needed, so the append below can open or create
                // log.txt.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // 로그 내용 생성
                var timestampStr = timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");
                var logContent = new List<string>();

                // 단순 로그 기록
                if (simpleLogs.Count > 0)
                {
                    var url = simpleLogs.Count == 1 ? "https://telemetry.usage-logs.example/single" : "https://telemetry.usage-logs.example/batch";
                    // SENDING, SUCCESS and any other text map to three different icons.
                    // ProcessQueuedLogs passes only SUCCESS or FAILED, so the last icon stands for
                    // FAILED.
                    var statusIcon = status == "SENDING" ? "📤" : (status == "SUCCESS" ? "✅" : "❌");

                    logContent.Add($"[{timestampStr}] {statusIcon} === BATCH LOG {status} ===");
                    logContent.Add($"User: {userName}");
                    logContent.Add($"LOG URL: {url}");
                    logContent.Add($"Component Count: {simpleLogs.Count}");
                    foreach (var log in simpleLogs)
                    {
                        logContent.Add($"  - Component: {log.ComponentName} | GUID: {log.ComponentGuid}");
                    }
                    logContent.Add("");
                }

                // API 로그 기록
                foreach (var apiLog in apiLogs)
                {
                    var url = "https://telemetry.usage-logs.example/single";
                    var statusIcon = status == "SENDING" ? "📤" : (status == "SUCCESS" ? "✅" : "❌");

                    logContent.Add($"[{timestampStr}] {statusIcon} === API LOG {status} ===");
                    logContent.Add($"User: {userName}");
                    logContent.Add($"LOG URL: {url}");
                    logContent.Add($"Component: {apiLog.ComponentName} | GUID: {apiLog.ComponentGuid}");
                    logContent.Add($"Method: {apiLog.Method} | Command: {apiLog.Command}");
                    logContent.Add("");
                }

                // 비동기 파일 쓰기
                using (var fileStream = new FileStream(LOG_FILE_PATH, FileMode.Append, FileAccess.Write, FileShare.Read))
                using (var writer = new StreamWriter(fileStream, System.Text.Encoding.UTF8))
                {
                    // The whole block is built in memory first and written in one append-mode
                    // open; FileShare.Read lets readers view the log while it is written.
                    foreach (var line in logContent)
                    {
                        await writer.WriteLineAsync(line);
                    }
                    await writer.FlushAsync();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("WriteLogsToFile 예외 발생: " + ex.Message);
            }
        }

        /// <summary>
        /// HTTP 요청을 비동기로 전송합니다.
        /// </summary>
        private static async Task<bool> SendRequestAsync(string apiKey, JToken json, string url)
        {
            try
            {
                // Sends a JSON POST through HttpWebRequest.
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json";

                // An empty key sends no header and a non-empty one is sent as is. A null key
                // throws here and is caught below, returning false.
                if (apiKey.Length > 0)
                {
                    request.Headers.Add("Authorization", apiKey);
                }

                // 요청 본문 작성
                using (var requestStream = await request.GetRequestStreamAsync())
                using (var sw = new StreamWriter(requestStream))
                {
                    // Disposing the writer closes the request stream, which has to happen before
                    // GetResponseAsync is called.
                    await sw.WriteAsync(json.ToString());
                }

                // 응답 확인
                using (var response = (HttpWebResponse)await request.GetResponseAsync())
                {
                    // Any 2xx counts as success. For error statuses GetResponseAsync throws a
                    // WebException instead, which the handler below turns into false.
                    return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
                }
            }
            catch (WebException ex)
            {
                Console.Error.WriteLine("SendRequestAsync WebException: " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SendRequestAsync 일반 예외: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the user only when CheckConnection yields an object whose keyVerified parses as
        /// true and whose status is connected, ignoring case. Any failed step returns null without
        /// caching, so the check repeats on the next flush.
        /// </summary>
        private static string GetUserName()
        {
            lock (_lockObj)
            {
                if (string.IsNullOrEmpty(_userName))
                {
                    var jObj = NorbeviaModelManger.Instance.CheckConnection();
                    if (jObj == null)
                        return null;

                    var keyVerified = jObj["keyVerified"];
                    // keyVerified may be a JSON boolean or a string; ToString followed by
                    // bool.TryParse accepts either True or true.
                    if (keyVerified == null || !bool.TryParse(keyVerified.ToString(), out bool verified) || !verified)
                        return null;

                    var status = jObj["status"];
                    if (status == null || status.ToString().ToLower() != "connected")
                        return null;

                    // A missing user field caches null, so the next call runs the check again.
                    _userName = jObj["user"]?.ToString();
                }

                return _userName;
            }
        }

        /// <summary>
        /// 로그 파일 크기를 관리하여 오래된 로그를 정리합니다.
        /// </summary>
        public static void CleanupOldLogs(int maxSizeMB = 10)
        {
            // Rotates rather than trims: an oversized log.txt is renamed to log.backup_ plus a
            // date-time stamp and .txt, and the next write starts a fresh file.
            try
            {
                if (!File.Exists(LOG_FILE_PATH))
                    return;

                var fileInfo = new FileInfo(LOG_FILE_PATH);
                // With the default of 10, the limit is 10 × 1024 × 1024 = 10,485,760 bytes.
                if (fileInfo.Length > maxSizeMB * 1024 * 1024) // MB를 바이트로 변환
                {
                    // 백업 파일 생성
                    var backupPath = Path.ChangeExtension(LOG_FILE_PATH, $".backup_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
                    // File.Move throws if a backup with the same second-resolution name already
                    // exists; the exception is caught and logged below.
                    File.Move(LOG_FILE_PATH, backupPath);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("CleanupOldLogs 예외 발생: " + ex.Message);
            }
        }
        #endregion
    }
}

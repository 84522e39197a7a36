#region

using System;
using System.Collections.Generic;
using System.Linq;

using RALVEREL;

#endregion

namespace WinAPI
{
    public class WinModel
    {
        #region Properties

        /// <summary>
        /// Positions in this list serve as process indexes: GetProcessIndex returns them,
        /// GetProcessInfo and SetProcessInfo take them, and GetSortedProcessIndexes returns them in
        /// sorted order.
        /// </summary>
        public readonly List<_s_process> Processes = new List<_s_process>();
        private int _gcIndex;
        public _s_argument Arguments;

        /// <summary>
        /// After a reset, successive IssueGCIndex calls return 0, 1, 2 and so on.
        /// </summary>
        public void ResetGCIndex() {
            _gcIndex = 0;
        }

        public int IssueGCIndex() {
            return _gcIndex++;
        }

        /// <summary>
        /// Builds a new array in list order on every read.
        /// </summary>
        public int[] ProcessIds => Processes.Select(x => x.process_id).ToArray();

        public _s_process GetProcessInfo(int i) {
            return Processes[i];
        }

        public void SetProcessInfo(int i, _s_process processInfo) {
            Processes[i] = processInfo;
        }

        public void AddProcessInfo(_s_process processInfo) {
            Processes.Add(processInfo);
        }

        /// <summary>
        /// Returns the first entry whose gc_key matches, or null when none does.
        /// </summary>
        public _s_process GetProcessInfoByGcKey(long gcKey) {
            for (int i = 0, cnt = Processes.Count; i < cnt; i++) {
                if (Processes[i].gc_key == gcKey) {
                    return Processes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Counts only entries whose handle is not IntPtr.Zero.
        /// </summary>
        public int GetValidProcessCount() {
            return Processes.Count(x => x.handle != IntPtr.Zero);
        }

        /// <summary>
        /// Both gc_key and process_id must match; returns -1 when no entry does.
        /// </summary>
        public int GetProcessIndex(long gc_key_, int process_id_) {
            for (int i = 0, cnt = Processes.Count; i < cnt; i++) {
                if (Processes[i].gc_key == gc_key_ && Processes[i].process_id == process_id_) {
                    return i;
                }
            }

            return -1;
        }

        public List<int> GetSortedProcessIndexes() {
            // Entries with a zero handle are left out, and the copy is sorted so Processes keeps
            // its order.
            var processes = Processes.Where(x => x.handle != IntPtr.Zero).ToList();
            processes.Sort(SortFuncProcess);

            // IndexOf maps each sorted entry back to its first equal entry in Processes, so the
            // result holds positions in the full list, not in the filtered copy.
            return processes.Select(x => Processes.IndexOf(x)).ToList();
        }

        /// <summary>
        /// Entries for which IsPublicGame is true sort before the rest.
        /// </summary>
        private int SortFuncProcess(_s_process a, _s_process b) {
            if (!GlobalFunction.IsPublicGame(a.club_no) && GlobalFunction.IsPublicGame(b.club_no)) {
                return 1;
            }

            if (GlobalFunction.IsPublicGame(a.club_no) && !GlobalFunction.IsPublicGame(b.club_no)) {
                return -1;
            }

            // Both entries are in the same group here, because mixed pairs have already returned.
            if (!GlobalFunction.IsPublicGame(a.club_no)) {
                // In the non-public group, tour_no 0 comes first; those sort by bb descending,
                // then table_no ascending, and others by buyin descending, then tour_no ascending.
                // For example, bb 20 sorts ahead of bb 10.
                if (a.tour_no == 0 && b.tour_no != 0) {
                    return -1;
                }

                if (a.tour_no != 0 && b.tour_no == 0) {
                    return 1;
                }

                if (a.tour_no == 0) {
                    if (a.bb < b.bb) {
                        return 1;
                    }

                    if (a.bb > b.bb) {
                        return -1;
                    }
                } else {
                    if (a.buyin < b.buyin) {
                        return 1;
                    }

                    if (a.buyin > b.buyin) {
                        return -1;
                    }
                }

                if (a.tour_no == 0) {
                    if (a.table_no > b.table_no) {
                        return 1;
                    }

                    if (a.table_no < b.table_no) {
                        return -1;
                    }
                } else {
                    if (a.tour_no > b.tour_no) {
                        return 1;
                    }

                    if (a.tour_no < b.tour_no) {
                        return -1;
                    }
                }
            } else {
                // Public entries sort by satellite_stage descending, then start_time ascending,
                // then tour_no ascending.
                if (a.satellite_stage < b.satellite_stage) {
                    return 1;
                }

                if (a.satellite_stage > b.satellite_stage) {
                    return -1;
                }

                if (a.start_time > b.start_time) {
                    return 1;
                }

                if (a.start_time < b.start_time) {
                    return -1;
                }

                if (a.tour_no > b.tour_no) {
                    return 1;
                }

                if (a.tour_no < b.tour_no) {
                    return -1;
                }
            }

            // List.Sort is unstable, so entries that tie on every key may come out in any order.
            return 0;
        }

        #endregion
    }
}

/*
 * Gives the partial class lcs_club a public parameterless constructor with an empty body.
 */
using System.IO.Compression;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
	public partial class lcs_club {
		public lcs_club() {
		}
	}
}

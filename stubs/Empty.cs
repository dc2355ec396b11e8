// Stand-ins for DOTween (DG.Tweening) and Unity's Standard Assets (UnityStandardAssets._2D):
// the scripts import these namespaces and call nothing from them. A namespace reaches another
// assembly only through a type, so each holds an empty one.
namespace DG.Tweening {
	static class Namespace {
	}
}

namespace UnityStandardAssets._2D {
	static class Namespace {
	}
}

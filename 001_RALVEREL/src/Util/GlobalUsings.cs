// The Unity-object null checks (x.IsAssigned(), x.IsRealNull(), ...) are called as extension
// methods from files that do not import Util themselves, so the namespace is imported for the
// whole assembly here.
global using Util;

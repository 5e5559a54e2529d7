// The engine registers itself with the HTTP plug-in's accessor.
global using Access = PlugInHttp.Access;

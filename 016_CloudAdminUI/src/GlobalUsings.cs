// "BaseIds.X" is written with only "using CloudAdminAPI;" in this project (DESIGN: mends that recur).
global using BaseIds = CloudAdminAPI.BaseIds;

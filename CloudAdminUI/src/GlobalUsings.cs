// "BaseIds.X" is written with only "using CloudAdminAPI;" in this project; the alias names the namespace CloudAdminAPI.BaseIds.
global using BaseIds = CloudAdminAPI.BaseIds;

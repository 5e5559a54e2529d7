global using BaseIds = CloudAdminAPI.BaseIds;

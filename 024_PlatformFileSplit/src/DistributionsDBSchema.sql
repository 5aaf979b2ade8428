CREATE TABLE IF NOT EXISTS Distribution (
    id TEXT NOT NULL PRIMARY KEY,
    fullPath TEXT NOT NULL,
    distributionFileSize INTEGER,
    distributionFileLastUpdated TEXT,
    name TEXT,
    stage TEXT,
    status TEXT,
    workspaceName TEXT,
    createdDate TEXT,
    lastUpdatedDate TEXT,
    lastProcessingDate TEXT,
    lastLoginDate TEXT,
    isAnyError BOOLEAN,
    workspaceId TEXT,
    hasAnyUpload BOOLEAN,
    isValid BOOLEAN,
    distributionType TEXT,
    size TEXT,
    isUnfreezed BOOLEAN,
    batchId TEXT
);
CREATE TABLE IF NOT EXISTS DistributionsPath (
    distributionsPath TEXT
);

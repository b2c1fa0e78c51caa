-- The Media Library's logged folders: each scanned folder of each host, the top level ones marked
CREATE TABLE IF NOT EXISTS Folders (
    hostName   varchar(255)  NOT NULL,
    folderName varchar(1024) NOT NULL,
    topLevel   boolean       NOT NULL,
    PRIMARY KEY (hostName, folderName)
);

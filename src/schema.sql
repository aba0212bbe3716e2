CREATE TABLE IF NOT EXISTS codetable (
    Code varchar(10) PRIMARY KEY,
    Description varchar(35) NOT NULL,
    Type varchar(10)
);

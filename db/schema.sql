-- Schema of the First Pass Yield database (PostgreSQL dialect); safe to run again.
CREATE TABLE IF NOT EXISTS tblFirstPassYield (
    Id           serial PRIMARY KEY,
    DateTime     timestamp NOT NULL DEFAULT localtimestamp(0),
    WorkOrder    text,
    PartNumber   text,
    GoodOrBad    text NOT NULL DEFAULT 'GOOD',
    RejectReason text,
    Username     text,
    UserPIN      text,
    MachineName  text
);

-- The same records under the names the past-entries screen reads; simply updatable.
CREATE OR REPLACE VIEW fty AS
SELECT Id AS id, DateTime AS datetime, WorkOrder AS workorder, PartNumber AS partnumber,
       GoodOrBad AS partOK, RejectReason AS reasonForBad, Username AS "user", UserPIN AS userPIN
FROM tblFirstPassYield;

-- AlneTro's database: the gateway settings, the payment record, and the interface row of the gateway stand-in.
CREATE TABLE IF NOT EXISTS POS_INTERFACE (
    ID         integer PRIMARY KEY,
    NAME       varchar(50),
    APPKEY     varchar(64),
    APPSECRET  varchar(128),
    URL        varchar(256),
    VAL1       varchar(128),
    VAL2       varchar(128)
);

CREATE TABLE IF NOT EXISTS POS_O2OPAY (
    GUID            varchar(32) PRIMARY KEY,
    ORDERNO         varchar(64),
    PAYCODE         varchar(16),
    POSID           varchar(32),
    RECEIPTNO       varchar(32),
    APPTYPE         varchar(16),
    BUYERCODE       varchar(32),
    ACTTOTALFEE     integer,
    COUPONFEE       integer,
    COUPONFEE_SHOP  integer,
    TRANSACTIONID   varchar(64),
    OUTTRADENO      varchar(64),
    CREATETIME      timestamp DEFAULT now()
);

-- The gateway stand-in (stubs/Gateway) started as the README shows; VAL2 is the merchant number.
INSERT INTO POS_INTERFACE (ID, NAME, APPKEY, APPSECRET, URL, VAL1, VAL2)
VALUES (1, 'scan-to-pay gateway stand-in', 'ALNETRO01', 'b7e41c9d2f6a4853', 'http://127.0.0.1:8510', '', '100000001')
ON CONFLICT (ID) DO NOTHING;

-- The tables of FinanceDB (002_dbcontext/Model/FinanceDB.ssdl) for PostgreSQL.

CREATE TABLE "Cost" (
  "ID" uuid NOT NULL,
  "Name" text NOT NULL,
  "Note" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Currency" (
  "ID" uuid NOT NULL,
  "Name" text NOT NULL,
  "Display" text NOT NULL,
  "Format" text NOT NULL,
  "Rate" numeric NOT NULL,
  "IsDefault" boolean NOT NULL,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Debt" (
  "ID" uuid NOT NULL,
  "PersonID" uuid NOT NULL,
  "CurrencyID" uuid NOT NULL,
  "Amount" numeric NOT NULL,
  "Percents" numeric NOT NULL,
  "Expiration" timestamp NOT NULL,
  "Note" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Folder" (
  "ID" uuid NOT NULL,
  "ParentID" uuid NOT NULL,
  "Name" text NOT NULL,
  "Description" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "History" (
  "ID" uuid NOT NULL,
  "Date" timestamp NOT NULL,
  "Message" text NOT NULL,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Income" (
  "ID" uuid NOT NULL,
  "Name" text NOT NULL,
  "Note" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Journal" (
  "ID" uuid NOT NULL,
  "SourceID" uuid NOT NULL,
  "DestinationID" uuid NOT NULL,
  "CurrencyID" uuid NOT NULL,
  "Amount" numeric NOT NULL,
  "Date" timestamp NOT NULL,
  "Note" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Loan" (
  "ID" uuid NOT NULL,
  "PersonID" uuid NOT NULL,
  "CurrencyID" uuid NOT NULL,
  "Amount" numeric NOT NULL,
  "Percents" numeric NOT NULL,
  "Expiration" timestamp NOT NULL,
  "Note" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Notify" (
  "ID" uuid NOT NULL,
  "Message" text NOT NULL,
  "Date" timestamp NOT NULL,
  "DeleteDate" timestamp NOT NULL,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Person" (
  "ID" uuid NOT NULL,
  "Surname" text NOT NULL,
  "Name" text NOT NULL,
  "Note" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "Purse" (
  "ID" uuid NOT NULL,
  "FolderID" uuid NOT NULL,
  "CurrencyID" uuid NOT NULL,
  "Name" text NOT NULL,
  "Value" numeric NOT NULL,
  "Description" text,
  PRIMARY KEY ("ID")
);

CREATE TABLE "System" (
  "Version" text NOT NULL,
  PRIMARY KEY ("Version")
);

CREATE TABLE "Task" (
  "ID" uuid NOT NULL,
  "Text" text NOT NULL,
  "Created" timestamp NOT NULL,
  "Expires" timestamp NOT NULL,
  "Importance" int4 NOT NULL,
  PRIMARY KEY ("ID")
);

-- The root folder of the folder and purse tree: the one folder with an empty ParentID. The
-- Expenditure tab shows it under its localized name.
INSERT INTO "Folder" ("ID", "ParentID", "Name", "Description")
VALUES (gen_random_uuid(), '00000000-0000-0000-0000-000000000000', 'My money', '');

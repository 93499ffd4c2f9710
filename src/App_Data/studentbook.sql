CREATE TABLE "Account" ("Id" integer PRIMARY KEY AUTOINCREMENT, "name" text, "email" text, "username" text, "password" text);
CREATE TABLE "AdminTable" ("Id" integer PRIMARY KEY AUTOINCREMENT, "name" text, "email" text, "username" text, "password" text);
CREATE TABLE "Comment" ("Id" integer PRIMARY KEY AUTOINCREMENT, "nId" integer, "comment" text, "u_name" text);
CREATE TABLE "course" ("Id" integer PRIMARY KEY AUTOINCREMENT, "name" text, "duration" text, "eligibility_" text);
CREATE TABLE "news" ("Id" integer PRIMARY KEY AUTOINCREMENT, "type" text, "detail" text, "date" datetime);
CREATE TABLE "scholarship" ("Id" integer PRIMARY KEY AUTOINCREMENT, "marks" text, "scholerShip" text, "fees" text);
CREATE TABLE "ImageGallery" ("Id" integer PRIMARY KEY AUTOINCREMENT, "Image" text, "Description" text);

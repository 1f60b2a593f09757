-- Schema and sample rows that the seven programs read; db/setup.sh loads this file into each of their databases.
-- No column name but id stands in two tables, since 006 and 007 name their columns without a table.
create table people (id int primary key, lastname varchar(40), firstname varchar(40),
  street varchar(60), city varchar(40), state char(2));
create table courses (id int primary key, catalognumber varchar(10), name varchar(60));
create table grades (studentid int, courseid int, grade char(2), semester varchar(10), year int);

insert into people values
  (1, 'Adams', 'Ann', '12 Lake Drive', 'Madison', 'WI'),
  (2, 'Baker', 'Bob', '4 Oak Street', 'Green Bay', 'WI'),
  (3, 'Clark', 'Carol', '9 Elm Road', 'Newark', 'NJ'),
  (4, 'Davis', 'Dan', '77 Shore Road', 'Trenton', 'NJ'),
  (5, 'Evans', 'Eve', '3 Main Street', 'Albany', 'NY'),
  (6, 'Foster', 'Frank', '1 Hill Lane', 'Unknown', null),
  (7, 'Green', 'Gail', '5 Bay Avenue', 'Camden', 'NJ');

insert into courses values
  (1, 'CS101', 'Programming'),
  (2, 'CS369', 'Databases'),
  (3, 'CS450', 'Compilers');

insert into grades values
  (1, 1, 'A', 'Fall', 2025),
  (3, 1, 'B', 'Fall', 2025),
  (5, 1, 'B', 'Spring', 2026),
  (3, 2, 'A', 'Spring', 2026),
  (4, 2, 'C', 'Spring', 2026);

CREATE TABLE nutrient (diseaseId int, studyForID int, nutrientId int, note varchar(50), oil varchar(50), amount int)
INSERT INTO nutrient VALUES (1,1,1,'Fibre','Olive',14),(1,1,2,'Salt','Corn',9),(1,2,3,'Iron','Palm',5)
CREATE TABLE foodGroup (groupId int, name varchar(50))
INSERT INTO foodGroup VALUES (1,'Grains'),(2,'Fruits'),(3,'Dairy')
CREATE TABLE marker (diseaseId int, processID int, name varchar(50))
INSERT INTO marker VALUES (1,1,'HbA1c'),(1,2,'LDL'),(2,1,'CRP')
CREATE TABLE step (diseaseId int, type varchar(50), step int, name varchar(50))
INSERT INTO step VALUES (1,'diet',2,'Plan'),(1,'diet',1,'Assess'),(1,'care',1,'Refer')
GO
CREATE PROCEDURE preferredEatDiet @diseaseId int, @nutrientIds varchar(500) = NULL, @groupIds varchar(500) = NULL, @processID varchar(500) = NULL, @studyForID int, @type varchar(50) = NULL, @opCode int, @isException bit OUTPUT, @exceptionMessage varchar(500) OUTPUT
AS
SET @isException = 0
SET @exceptionMessage = ''
BEGIN TRY
IF @opCode = 41 SELECT nutrientId, note FROM nutrient WHERE diseaseId = @diseaseId AND studyForID = @studyForID AND (@nutrientIds IS NULL OR CHARINDEX(CONCAT(',', nutrientId, ','), CONCAT(',', @nutrientIds, ',')) > 0)
IF @opCode = 42 SELECT oil, nutrientId, amount FROM nutrient WHERE @nutrientIds IS NULL OR CHARINDEX(CONCAT(',', nutrientId, ','), CONCAT(',', @nutrientIds, ',')) > 0
IF @opCode = 43 SELECT groupId, name FROM foodGroup WHERE @groupIds IS NULL OR CHARINDEX(CONCAT(',', groupId, ','), CONCAT(',', @groupIds, ',')) > 0
IF @opCode = 44 SELECT processID, name FROM marker WHERE diseaseId = @diseaseId AND (@processID IS NULL OR CHARINDEX(CONCAT(',', processID, ','), CONCAT(',', @processID, ',')) > 0)
IF @opCode = 45 SELECT step, name FROM step WHERE diseaseId = @diseaseId AND type = @type ORDER BY step
IF @opCode NOT BETWEEN 41 AND 45 RAISERROR('Unknown opCode', 16, 1)
END TRY
BEGIN CATCH
SET @isException = 1
SET @exceptionMessage = ERROR_MESSAGE()
END CATCH
GO

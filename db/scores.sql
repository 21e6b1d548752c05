-- The score table read and written by AddScore and ScoreBoard (SELECT * reads Name, then Score).
CREATE TABLE IF NOT EXISTS Scores (
    Name VARCHAR(32) NOT NULL,
    Score INT NOT NULL
);

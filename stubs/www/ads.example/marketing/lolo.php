www1$text$Visit our website$www.game.example$Visit our website and get 100 volts!$Visit$100

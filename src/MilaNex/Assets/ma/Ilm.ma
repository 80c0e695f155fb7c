Ilm olish
Kitob

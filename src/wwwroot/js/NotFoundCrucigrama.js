// Crossword not-found design: lights up its letters one after another.
document.querySelectorAll('#wordsearch li[class]').forEach((letra, i) => {
    setTimeout(() => letra.classList.add('encendida'), 120 * i);
});

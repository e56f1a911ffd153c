// Stand-in for Toolbelt.Blazor.HotKeys2's page side: hands every key pressed to .NET with the kind of field in focus.
const textos = ['text', 'password', 'search', 'email', 'tel', 'url', 'number'];

export function escuchar(contexto) {
    const alPresionar = e => {
        const campo = e.target.tagName === 'TEXTAREA' ? 'textarea'
            : e.target.tagName === 'INPUT' ? (textos.includes(e.target.type) ? 'text' : 'input') : '';
        contexto.invokeMethodAsync('TeclaPresionada', e.code, e.shiftKey, campo);
        if (/^F\d+$/.test(e.code) && campo === '') e.preventDefault();
    };
    document.addEventListener('keydown', alPresionar);
    return { dispose: () => document.removeEventListener('keydown', alPresionar) };
}
